/*
 * Helper routines shared by the console and window code: version and install-folder lookup, a
 * login call that stores the API token, and creation of unused file names in a tmp folder beside
 * the executable.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using talronex.allavo.DraraVio.AllavoApi;

namespace talronex.allavo.DraraVio
{
    public class Utility
    {
        /// <summary>
        /// Pipe-separated description/pattern pairs, in the form file dialog Filter properties
        /// expect.
        /// </summary>
        public const string XML_FILTER = "XML súbory (*.xml)|*.xml|Všetky súbory (*.*)|*.*";
        public static readonly log4net.ILog _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        internal static string GetCurrentVersion()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }

        public static string GetAssemblyDirectory()
        {
            // CodeBase is a file URI, so it is parsed and unescaped (turning %20 back into a
            // space) before the directory is taken.
            var uriBuilder = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            return System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uriBuilder.Path));
        }

        /// <summary>
        /// Posts a login object built from the user, the password, a client token of "LD" plus the
        /// version, and the assembly name. On 200 the token from the reply is stored in apiToken,
        /// and success requires it to be longer than 36 characters. Any exception sets apiToken to
        /// an empty string.
        /// </summary>
        public static bool TestLogin()
        {
            string clientToken = "LD" + GetCurrentVersion();
            string customIdentifier = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

            AllavoLogin login = AllavoLogin.GetAllavoLogin(clientToken, customIdentifier, ProgramParams.pwd, ProgramParams.usr);
            try
            {
                using (var client = new HttpClient())
                {
                    using (var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(login), Encoding.UTF8, "application/json"))
                    {
                        var result = client.PostAsync(ProgramParams.apiurl + "/v1/login", content).Result;
                        string resultContent = result.Content.ReadAsStringAsync().Result;
                        if (result.StatusCode == HttpStatusCode.OK)
                        {
                            // We have a valid login
                            ProgramParams.apiToken = Newtonsoft.Json.JsonConvert.DeserializeObject<AllavoLoginResponse>(resultContent).GetToken();
                            return (ProgramParams.apiToken != null && ProgramParams.apiToken.Length > 36);
                        }
                        else
                        {
                            _log.DebugFormat("Login failed with status code ({0}) and return value:  {1}", result.StatusCode, resultContent);//log
                            Program.SetLastErr(String.Format("Login failed with status code ({0}) and return value:  {1}", result.StatusCode, resultContent));
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProgramParams.apiToken = "";
                Program.SetLastErr(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates the tmp folder if needed and returns a path that did not exist when it was
        /// checked; the file itself is not created here.
        /// </summary>
        internal static string GetTempFile(string suffix)
        {
            string appPath = Utility.GetAssemblyDirectory();
            if (!Directory.Exists(appPath + "/tmp"))
            {
                Directory.CreateDirectory(appPath + "/tmp");
            }

            // Suffix in the form "-YYYY-MM-DD_HHMMSS", from one reading of the clock.
            DateTime now = DateTime.Now;
            string currDate = "-" + now.Year.ToString() + "-" + now.Month.ToString("00") + "-" + now.Day.ToString("00") + "_" + now.Hour.ToString("00") + now.Minute.ToString("00") + now.Second.ToString("00");
            // Up to ten names are tried in the application's tmp folder. Each name is the base
            // name of a fresh system temp file plus the timestamp and suffix. Path.GetTempFileName
            // creates that file empty in the system temp folder, so it is deleted again.
            for (int n = 0; n < 10; n++)
            {

                string filename = Path.GetTempFileName();
                File.Delete(filename);
                filename = Path.GetFileNameWithoutExtension(filename);
                filename = filename + currDate + suffix;
                if (!File.Exists(appPath + "/tmp/" + filename))
                {
                    return appPath + "/tmp/" + filename;
                }

            }

            // Reached only when all ten candidates already exist: the system temp name with the
            // suffix appended, for example name.tmp plus ".json".
            string tempFile = Path.GetTempFileName();
            File.Delete(tempFile);
            return tempFile + suffix;
        }
    }
}
