/*
 * Runs one named action against the server API. It either writes a returned XML batch to
 * OutputFile or uploads an XML product file converted to JSON. The constructor reads numbering
 * prefixes and file paths from the "moneyS3" config section, and command-line paths in
 * ProgramParams override them when this ERP type was chosen. RunAction dispatches by action code.
 * Receipt and issue actions fetch either every batch since the ProgramParams date (POST) or the
 * last batch for one numbering prefix (GET). Both fetchers leave the parsed reply in the shared
 * xDoc field, which the caller saves to disk and then clears; failures are reported through
 * Program.SetLastErr and a false return.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Xml;
using TorroDex.Objects.MoneyS3;
using TSBaliky;

namespace talronex.allavo.DraraVio
{
    class MoneyS3
    {
        /// <summary>
        /// Set only by the JSON PostRequest overload after an OK reply. RunAction reads it
        /// afterwards to build the product-import summary, and it stays null until such a reply has
        /// been parsed.
        /// </summary>
        public UploadProductsResponse uploadResponse = null;
        public static readonly log4net.ILog _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Holds the XML reply of the last GetRequest or batch PostRequest. It is reset to null
        /// before each request and after each successful save, so a non-null value after a call
        /// always means a freshly parsed reply.
        /// </summary>
        private XmlDocument xDoc = null;
        /// <summary>
        /// Numbering entries from config. getLastBatch looks up one entry by prefix, and
        /// createRequest sends the whole list.
        /// </summary>
        private MoneyS3params paramsMs3 = new MoneyS3params();
        /// <summary>
        /// Compared case-sensitively in loadDefaultSettings and after lowercasing in
        /// Program.runAction; parseArguments stores lowercase type values, so both comparisons
        /// agree.
        /// </summary>
        public const string ERP_ID = "moneys3";
        /// <summary>
        /// Action codes are matched by RunAction after the caller's code is upper-cased, so
        /// "dlprij" selects ACTION_DL_PRIJEM. PRJ, VYD and DLVYD also serve as numbering prefixes
        /// for getLastBatch.
        /// </summary>
        public const string ACTION_DL_PRIJEM = "DLPRIJ";
        public const string ACTION_DL_VYDAJ = "DLVYD";
        public const string ACTION_PRIJEM = "PRJ";
        public const string ACTION_VYDAJ = "VYD";
        public const string ACTION_IMPORT_PRODUCTS = "IMP-KARTY";
        public const string ACTION_INV = "INV";

        public string InputFile { get => inputFile; set => inputFile = value; }
        public string OutputFile { get => outputFile; set => outputFile = value; }

        private string inputFile;
        private string outputFile;

        /// <summary>
        /// File paths and numbering entries are read once here, so later changes to config or
        /// ProgramParams paths do not reach an existing instance.
        /// </summary>
        public MoneyS3()
        {
            loadDefaultSettings();
        }

        /// <summary>
        /// Config keys are matched case-insensitively, and unknown keys are ignored. The moneyS3
        /// section is required: without it s is null and reading AllKeys throws.
        /// </summary>
        private void loadDefaultSettings()
        {
            paramsMs3.doc_numbering = new List<MoneyS3numbering>();

            System.Collections.Specialized.NameValueCollection s = ConfigurationManager.GetSection("moneyS3") as System.Collections.Specialized.NameValueCollection;
            foreach (string k in s.AllKeys)
            {
                switch (k.ToLower())
                {
                    case "prj.drada":
                        paramsMs3.doc_numbering.Add(new MoneyS3numbering(ACTION_PRIJEM, s[k]));
                        break;

                    case "dlprij.drada":
                        // This prefix is DOC_TYPE_DL_PRIJATY, not ACTION_DL_PRIJEM. It has to stay
                        // identical to the prefix passed to getLastBatch in processPrijemDL, or the
                        // numbering lookup finds nothing.
                        paramsMs3.doc_numbering.Add(new MoneyS3numbering(MoneyS3numbering.DOC_TYPE_DL_PRIJATY, s[k]));
                        break;

                    case "vyd.drada":
                        paramsMs3.doc_numbering.Add(new MoneyS3numbering(ACTION_VYDAJ, s[k]));
                        break;

                    case "dlvyd.drada":
                        paramsMs3.doc_numbering.Add(new MoneyS3numbering(ACTION_DL_VYDAJ, s[k]));
                        break;

                    case "inputfile":
                        InputFile = s[k];
                        break;

                    case "outputfile":
                        OutputFile = s[k];
                        break;
                }
            }

            // Command-line paths win over config only when this ERP was selected; an empty string
            // counts as absent, so the config value stays.
            if (ProgramParams.erp_id == MoneyS3.ERP_ID)
            {
                if (ProgramParams.inputFile != null && ProgramParams.inputFile.Length > 0)
                {
                    InputFile = ProgramParams.inputFile;
                }

                if (ProgramParams.outputFile != null && ProgramParams.outputFile.Length > 0)
                {
                    OutputFile = ProgramParams.outputFile;
                }
            }
        }

        /// <summary>
        /// Returns the chosen handler's result. Any exception becomes false, with its message
        /// stored as the last error. An unknown code returns false immediately; the finally block
        /// still runs but prints nothing, because result is false.
        /// </summary>
        internal bool RunAction(string action)
        {
            bool result = false;
            try
            {
                switch (action.ToUpper())
                {
                    case ACTION_DL_PRIJEM:
                        result = processPrijemDL();
                        break;

                    case ACTION_DL_VYDAJ:
                        result = processVydajDL();
                        break;

                    case ACTION_IMPORT_PRODUCTS:
                        result = processImportProducts();
                        break;

                    case ACTION_INV:
                        result = processInv();
                        break;

                    case ACTION_PRIJEM:
                        result = processPrijem();
                        break;

                    case ACTION_VYDAJ:
                        result = processVydaj();
                        break;

                    default:
                        Program.SetLastErr("Unsupported action for Money S3: '" + action + "'");
                        return false;
                }
            }
            catch (Exception ex)
            {
                _log.Error("RunActions", ex);
                Program.SetLastErr(ex);
                return false;
            }
            finally
            {
                // The summary is printed only in console mode and only on success. For imports it
                // shows the counts from uploadResponse when the reply carried them; for other
                // actions it shows the output file path.
                if (!ProgramParams.showMainForm)
                {
                    string summary = "";
                    if (result)
                    {
                        if (action.ToUpper() == ACTION_IMPORT_PRODUCTS)
                        {
                            if (uploadResponse != null)
                            {
                                summary = "Odoslanie udajov na server prebehlo v poriadku:\n" +
                                    String.Format("Pocet novych zaznamov: {0}\n", uploadResponse.created_count) +
                                    String.Format("Pocet upravenych zaznamov: {0}\n", uploadResponse.updated_count) +
                                    String.Format("Pocet vymazanych zaznamov: {0}\n", uploadResponse.deleted_count) +
                                    String.Format("Pocet preskocenych zaznamov: {0}", uploadResponse.skipped_count);
                            }
                            else {
                                summary = "Odoslanie udajov na server prebehlo v poriadku.";
                            }
                        }
                        else
                        {
                            summary = "Vytvoreny XML subor: '" + OutputFile + "'";
                        }
                        _log.Debug("Action '" + action.ToUpper() + "' finished: " + summary);
                        System.Console.WriteLine("Action '" + action.ToUpper() + "' finished: " + summary);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the XML input, converts it to compact JSON with Newtonsoft, keeps a copy in a
        /// timestamped tmp file and posts the same text to the sync endpoint. A missing input file
        /// or temp name fails before any request is sent, and an XML load error throws up to
        /// RunAction's catch.
        /// </summary>
        private bool processImportProducts()
        {
            if (!File.Exists(InputFile))
            {
                Program.SetLastErr(String.Format("Input file '{0}' does not exist ", InputFile));
                return false;
            }

            XmlDocument importXml = new XmlDocument();
            importXml.Load(InputFile);

            string filePath = Utility.GetTempFile(".json");
            if (filePath == null)
            {
                Program.SetLastErr("Cannot generate temp file");
                return false;
            }

            //convert xml file to json
            string jsonText = Newtonsoft.Json.JsonConvert.SerializeXmlNode(importXml, Newtonsoft.Json.Formatting.None);

            //save json to file
            using (StreamWriter sw = new StreamWriter(filePath))
            {
                sw.WriteLine(jsonText);
                sw.Flush();
                sw.Close();
            }

            //send json to server
            return PostRequest(jsonText, "/v1/3party/moneyS3/sync_products_json");
        }

        /// <summary>
        /// The inventory action always sets an error and returns false without contacting the
        /// server.
        /// </summary>
        private bool processInv()
        {
            Program.SetLastErr("Inventura nie je povolena!");
            return false;
        }

        /// <summary>
        /// With a valid start date, every matching batch is requested through the raw DLVYD
        /// endpoint; otherwise only the last batch for the DLVYD numbering prefix is fetched.
        /// </summary>
        private bool processVydajDL()
        {
            if (ProgramParams.IsDateSet())
            {
                return getFilteredBatches("/v1/3party/moneyS3/raw/DLVYD");
            }

            return getLastBatch(ACTION_DL_VYDAJ);
        }

        /// <summary>
        /// Same two-way choice as processVydajDL, using the VYD endpoint and prefix.
        /// </summary>
        private bool processVydaj()
        {
            if (ProgramParams.IsDateSet())
            {
                return getFilteredBatches("/v1/3party/moneyS3/raw/VYD");
            }

            return getLastBatch(ACTION_VYDAJ);
        }

        /// <summary>
        /// Posts the date, warehouse and full numbering list to path. On success PostRequest has
        /// left the parsed reply in xDoc, which is written to OutputFile and then cleared. A save
        /// error, such as a missing folder, is stored as the last error and returns false.
        /// </summary>
        private bool getFilteredBatches(string path)
        {
            bool result = false;
            AllavoApi.MoneyS3BatchRequest req = createRequest(path);
            result = PostRequest(req);
            if (!result)
            {
                return result;
            }
            
            try
            {
                xDoc.Save(OutputFile);
                xDoc = null;
            }
            catch (Exception ex)
            {
                Program.SetLastErr(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A numbering value must be configured for dokPrefix, or no request is sent. The prefix,
        /// warehouse id and numbering go into the query string; for example, prefix PRJ, warehouse
        /// 5 and numbering X give /raw/last/PRJ?id_warehouse=5&amp;doc_numbering=X.
        /// </summary>
        private bool getLastBatch(string dokPrefix)
        {
            bool result = false;

            // A null or empty result is treated as "not configured" for this prefix.
            string doc_numbering = paramsMs3.GetDokNumbering(dokPrefix);
            if (string.IsNullOrEmpty(doc_numbering))
            {
                Program.SetLastErr("Invalid doc numbering");
                return false;
            }

            string path = String.Format("/v1/3party/moneyS3/raw/last/{0}?id_warehouse={1}&doc_numbering={2}", dokPrefix, ProgramParams.warehouse_Id, doc_numbering);
            if (path == null)
            {
                Program.SetLastErr("Invalid path");
                return false;
            }

            // GetRequest fills xDoc only on an OK reply whose body parses as XML.
            result = GetRequest(path);

            if (!result)
            {
                return result;
            }

            try
            {
                xDoc.Save(OutputFile);
                xDoc = null;
            }
            catch (Exception ex)
            {
                Program.SetLastErr(ex);
                return false;
            }

            return true;
        }

        private bool processPrijemDL()
        {
            if (ProgramParams.IsDateSet())
            {
                return getFilteredBatches("/v1/3party/moneyS3/raw/DLPrij");
            }
            return getLastBatch(MoneyS3numbering.DOC_TYPE_DL_PRIJATY);
        }

        /// <summary>
        /// Same two-way choice as processVydajDL, using the PRJ endpoint and prefix.
        /// </summary>
        private bool processPrijem()
        {
            if (ProgramParams.IsDateSet())
            {
                return getFilteredBatches("/v1/3party/moneyS3/raw/PRJ");
            }

            return getLastBatch(ACTION_PRIJEM);
        }

        /// <summary>
        /// date_from is the string kept by ProgramParams, and the numbering list is the same List
        /// instance held in paramsMs3.
        /// </summary>
        private AllavoApi.MoneyS3BatchRequest createRequest(string serverPath)
        {
            AllavoApi.MoneyS3BatchRequest req = new AllavoApi.MoneyS3BatchRequest();
            req.date_from = ProgramParams.DateFrom;
            req.id_warehouse = ProgramParams.warehouse_Id;
            req.path = serverPath;
            req.doc_numbering_list = paramsMs3.doc_numbering;

            return req;
        }

        /// <summary>
        /// Serialises the whole request, including its path, as JSON and posts it to apiurl + path,
        /// blocking on .Result. Only status 200 counts, and the body must then parse as XML. A
        /// parse error lands in the catch and clears xDoc, so the return value says whether a
        /// parsed document exists.
        /// </summary>
        private bool PostRequest(AllavoApi.MoneyS3BatchRequest req)
        {
            try
            {
                // Cleared first so that a reply left by an earlier call cannot be taken as this
                // call's result.
                xDoc = null;

                using (var client = new HttpClient())
                {
                    using (var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(req), Encoding.UTF8, "application/json"))
                    {
                        addCredentialsToHeader(client);

                        var result = client.PostAsync(ProgramParams.apiurl + req.path, content).Result;
                        string resultContent = result.Content.ReadAsStringAsync().Result;
                        if (result.StatusCode == HttpStatusCode.OK)
                        {
                            xDoc = new XmlDocument();
                            xDoc.LoadXml(resultContent);
                        }
                        else
                        {
                            Program.SetLastErr(String.Format("Get batches failed with status code ({0}) and return value:  {1}", result.StatusCode, resultContent));
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.SetLastErr(ex);
                xDoc = null;
            }

            return (xDoc != null);
        }

        /// <summary>
        /// Headers are removed first, so calling this twice on one client leaves a single scheme. A
        /// token stored by a successful login wins over the key or password that produced it. With
        /// nothing set, the request goes out without credentials.
        /// </summary>
        private void addCredentialsToHeader(HttpClient client)
        {
            client.DefaultRequestHeaders.Remove("TS-Token");
            client.DefaultRequestHeaders.Remove("TS-Apikey");
            client.DefaultRequestHeaders.Remove("TS-Login-Username");
            client.DefaultRequestHeaders.Remove("TS-Login-Password");

            //TS-Token, TS-Apikey, TS-Login-Username AND TS-Login-Password
            //try credentials in order 
            //- TS-Token 
            //- TS-Apikey
            //- TS-Login-Username + TS-Login-Password
            if (ProgramParams.apiToken != null && ProgramParams.apiToken.Length > 0)
            {
                _log.Debug("Credentials - TOKEN mode");
                client.DefaultRequestHeaders.Add("TS-Token", ProgramParams.apiToken);
                return;
            }

            if (ProgramParams.apikey != null && ProgramParams.apikey.Length > 0)
            {
                _log.Debug("Credentials - API key mode");
                client.DefaultRequestHeaders.Add("TS-Apikey", ProgramParams.apikey);
                return;
            }

            if (ProgramParams.usr != null && ProgramParams.usr.Length > 0 && ProgramParams.pwd != null && ProgramParams.pwd.Length > 0)
            {
                _log.Debug("Credentials - USER+PASSWORD mode");
                client.DefaultRequestHeaders.Add("TS-Login-Username", ProgramParams.usr);
                client.DefaultRequestHeaders.Add("TS-Login-Password", ProgramParams.pwd);
                return;
            }
        }

        /// <summary>
        /// Used by the product import. Posts jsonContent and saves the raw reply body to a tmp
        /// .json file whatever the status. On 200 it reads upload_details into uploadResponse and
        /// logs the counts and skipped items. A reply without upload_details, or with invalid JSON,
        /// throws into the catch and returns false even after an OK status.
        /// </summary>
        private bool PostRequest(string jsonContent, string path)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    using (var content = new StringContent(jsonContent, Encoding.UTF8, "application/json"))
                    {
                        addCredentialsToHeader(client);

                        var result = client.PostAsync(ProgramParams.apiurl + path, content).Result;
                        string resultContent = result.Content.ReadAsStringAsync().Result;
                        string filePath = Utility.GetTempFile(".json");
                        if (filePath != null)
                        {
                            using (StreamWriter sw = new StreamWriter(filePath))
                            {
                                if (resultContent != null)
                                {
                                    sw.WriteLine(resultContent);
                                }
                                sw.Flush();
                                sw.Close();
                            }
                        }

                        if (result.StatusCode == HttpStatusCode.OK)
                        {
                            _log.Debug(String.Format("Import products OK with status code ({0}) and return value:  {1}", result.StatusCode, resultContent));

                            Newtonsoft.Json.Linq.JObject root = Newtonsoft.Json.Linq.JObject.Parse(resultContent);
                            uploadResponse = root["upload_details"].ToObject<UploadProductsResponse>();

                            if (uploadResponse != null)
                            {
                                _log.Debug(String.Format("Počet nových záznamov: {0}", uploadResponse.created_count));
                                _log.Debug(String.Format("Počet upravených záznamov: {0}", uploadResponse.updated_count));
                                _log.Debug(String.Format("Počet vymazaných záznamov: {0}", uploadResponse.deleted_count));
                                _log.Debug(String.Format("Počet preskočených záznamov: {0}", uploadResponse.skipped_count));
                                if (uploadResponse.skipped_items != null)
                                {
                                    foreach (UploadProductSkippedItem item in uploadResponse.skipped_items)
                                    {
                                        _log.Debug(".. preskočený záznam: '" + item.product_code + "' - chyba: " + item.error_message);
                                    }
                                }
                            }

                            return true;
                        }
                        else
                        {
                            Program.SetLastErr(String.Format("Import products failed with status code ({0}) and return value:  {1}", result.StatusCode, resultContent));
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.SetLastErr(ex);
            }

            return false;
        }

        /// <summary>
        /// Same contract as the batch PostRequest, but sends a GET with no body to apiurl + path.
        /// On 200 the body is parsed into xDoc; otherwise the status and body become the last
        /// error.
        /// </summary>
        private bool GetRequest(string path)
        {
            try
            {
                xDoc = null;

                using (var client = new HttpClient())
                {
                    addCredentialsToHeader(client);

                    var result = client.GetAsync(ProgramParams.apiurl + path).Result;
                    string resultContent = result.Content.ReadAsStringAsync().Result;
                    if (result.StatusCode == HttpStatusCode.OK)
                    {
                        xDoc = new XmlDocument();
                        xDoc.LoadXml(resultContent);
                    }
                    else
                    {
                        Program.SetLastErr(String.Format("Get last batch failed with status code ({0}) and return value:  {1}", result.StatusCode, resultContent));
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.SetLastErr(ex);
                xDoc = null;
               
            }

            return (xDoc != null);
        }
    }
}
