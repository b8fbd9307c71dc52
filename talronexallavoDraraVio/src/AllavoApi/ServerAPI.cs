/*
 * Defines the JSON payloads exchanged with the Allavo HTTP API. These are a batch request with a
 * warehouse, a start date and numbering per document type, a login request envelope with its token
 * response, and an app version record. Only AllavoAppVersion talks to the network: it fetches and
 * deserializes its own record. The other types are built or read by callers, with no shared state
 * beyond the loggers.
 */
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using TorroDex.Objects;
using TorroDex.Objects.MoneyS3;
using TorroDex.Sql_Allavo3.Docs;

namespace talronex.allavo.DraraVio.AllavoApi
{
    public class MoneyS3BatchRequest
    {
        [DataMember]
        public int id_warehouse { get; set; }

        [DataMember]
        public string date_from { get; set; }

        public static readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        [DataMember]
        public List<MoneyS3numbering> doc_numbering_list;

        /// <summary>
        /// Creates the list on first call, so the field stays null until a numbering is added;
        /// repeated document types are appended as separate entries, not merged.
        /// </summary>
        public void AddDocNumbering(string docType, string docNumbering)
        {
            if (doc_numbering_list == null)
                doc_numbering_list = new List<MoneyS3numbering>();

            doc_numbering_list.Add(new MoneyS3numbering(docType, docNumbering));
        }

        public string path = "";
    }

    public class AllavoAppVersion
    {
        /// <summary>
        /// Returns the server's version record or null on any failure; errors are recorded through
        /// Program.SetLastErr instead of thrown, so callers must check for null. The URL is plain
        /// concatenation, so apiurl is expected without a trailing slash.
        /// </summary>
        public async static Task<AllavoAppVersion> GetAllavoAppVersionAsync()
        {
            AllavoAppVersion result = null;
            try
            {
                using (var client = new HttpClient())
                {
                    string url = ProgramParams.apiurl + "/v1/3party/common/app_version";

                    var response = await client.GetAsync(url);
                    // The body is read before the status check so a failure message can include
                    // it; .Result blocks the thread until reading finishes.
                    var json = response.Content.ReadAsStringAsync().Result;

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        // Fields absent from the JSON keep their initializer values, for example
                        // app_version stays "2.0".
                        result = JsonConvert.DeserializeObject<AllavoAppVersion>(json);
                    }
                    else
                    {
                        _log.Debug($"App version check failed with status code ({response.StatusCode}) and return value:  {json}");
                        Program.SetLastErr($"App version check failed  with status code ({response.StatusCode}) and return value:  {json}");
                        // A non-OK status also yields null; like the exception path it is
                        // logged and recorded through Program.SetLastErr.
                        return null;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // Covers network failures and malformed JSON alike; HttpClient is already disposed
                // by the using block.
                Program.SetLastErr(ex);
                return null;
            }
        }

        [DataMember(Order = 0)]
        public string app_version = "2.0";

        [DataMember(Order = 1)]
        public string build_time = "";

        [DataMember(Order = 2)]
        public string download_path = "";

        public static readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
    
    [DataContract]
    public class AllavoLogin
    {
        [DataMember]
        public AllavoLoginData data;

        /// <summary>
        /// Nests the four credentials under a "data" member, which is the shape the login body is
        /// serialized in.
        /// </summary>
        internal static AllavoLogin GetAllavoLogin(string version, string devId, string mPwd, string mUsr)
        {
            return new AllavoLogin()
            {
                data = new AllavoLoginData()
                {
                    app_version = version,
                    dev_id = devId,
                    pwd = mPwd,
                    usr = mUsr
                }
            };
        }
    }

    [DataContract]
    public class AllavoLoginResponse
    {
        [DataMember(Order = 1)]
        public AllavoLoginResponseItem item { get; set; }

        /// <summary>
        /// Yields null when the response had no item, but "" when item exists without a token,
        /// since token defaults to empty.
        /// </summary>
        internal string GetToken()
        {
            if (item == null)
                return null;

            return item.token;
        }
    }

    [DataContract]
    public class AllavoLoginResponseItem
    {
        [DataMember(Order = 1)]
        public string token { get; set; } = "";
    }

    [DataContract]
    public class AllavoLoginData
    {
        [DataMember]
        public string app_version;
        
        [DataMember]
        public string dev_id;
        
        [DataMember]
        public string pwd;

        [DataMember]
        public string usr;
    }
}
