// Stand-in for the warehouse web service, for running and testing the program on this machine.
// It is not the real service: it serves only the calls the program makes, from the data file
// given on its command line, and keeps what it changes in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorroDex;
using TorroDex.Objects;
using TorroDex.Objects.MoneyS3;

namespace AllavoService
{
    public class StubUser
    {
        public string usr;
        public string pwd;
    }

    /// <summary>A stored warehouse document and the Money S3 document type it is exported as.</summary>
    public class StubDocument
    {
        public string type;
        public string title;
        public WhDocument document;
    }

    public class StubData
    {
        public List<StubUser> users = new List<StubUser>();
        public List<string> apikeys = new List<string>();
        public JObject app_version;
        public List<StubDocument> documents = new List<StubDocument>();
        public List<Product> products = new List<Product>();
    }

    class HttpError : Exception
    {
        public int Status;
        public HttpError(int status, string message) : base(message) { Status = status; }
    }

    class Program
    {
        static readonly Dictionary<string, Type> MoneyDataTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { MoneyS3numbering.DOC_TYPE_PRIJEMKA, typeof(PrijemkaMoneyData) },
            { MoneyS3numbering.DOC_TYPE_VYDAJKA, typeof(VydajkaMoneyData) },
            { MoneyS3numbering.DOC_TYPE_DL_PRIJATY, typeof(DodaciListPrijatyMoneyData) },
            { MoneyS3numbering.DOC_TYPE_DL_VYSTAVENY, typeof(DodaciListVydanyMoneyData) },
        };

        static StubData data;
        static readonly HashSet<string> tokens = new HashSet<string>();

        /// <summary>Usage: AllavoService.exe [URL prefix] [data file]</summary>
        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            data = JsonConvert.DeserializeObject<StubData>(File.ReadAllText(dataFile));

            var listener = new HttpListener();
            listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
            listener.Start();
            Console.WriteLine("Stand-in warehouse service listening on " + prefix);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                lock (data)
                {
                    Handle(ctx);
                }
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            int status = 200;
            string contentType = "application/json";
            string body;
            try
            {
                string input = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                body = Route(req, input, ref contentType);
            }
            catch (HttpError e)
            {
                status = e.Status;
                body = JsonConvert.SerializeObject(new { error = e.Message });
            }
            Console.WriteLine("{0} {1} -> {2}", req.HttpMethod, req.Url.PathAndQuery, status);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType + "; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static string Route(HttpListenerRequest req, string input, ref string contentType)
        {
            string path = req.Url.AbsolutePath.TrimEnd('/');
            const string raw = "/v1/3party/moneyS3/raw/";

            if (req.HttpMethod == "POST" && path == "/v1/login")
                return Login(input);
            if (req.HttpMethod == "GET" && path == "/v1/3party/common/app_version")
                return data.app_version.ToString(Newtonsoft.Json.Formatting.None);

            CheckCredentials(req);

            if (req.HttpMethod == "GET" && path.StartsWith(raw + "last/", StringComparison.OrdinalIgnoreCase))
            {
                contentType = "application/xml";
                return LastDocument(path.Substring((raw + "last/").Length), req.QueryString["id_warehouse"], req.QueryString["doc_numbering"]);
            }
            if (req.HttpMethod == "POST" && path.StartsWith(raw, StringComparison.OrdinalIgnoreCase))
            {
                contentType = "application/xml";
                return DocumentsSince(path.Substring(raw.Length), input);
            }
            if (req.HttpMethod == "POST" && path == "/v1/3party/moneyS3/sync_products_json")
                return SyncProducts(input);

            throw new HttpError(404, "Unknown call: " + req.HttpMethod + " " + path);
        }

        static string Login(string input)
        {
            JToken login = null;
            try { login = JObject.Parse(input)["data"]; } catch (JsonException) { }
            string usr = (string)login?["usr"], pwd = (string)login?["pwd"];
            if (!data.users.Any(u => u.usr == usr && u.pwd == pwd))
                throw new HttpError(401, "Invalid user name or password.");

            string token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            tokens.Add(token);
            return JsonConvert.SerializeObject(new { item = new { token } });
        }

        /// <summary>A token it issued, an API key from its data, or a user and password from its data.</summary>
        static void CheckCredentials(HttpListenerRequest req)
        {
            string token = req.Headers[Constants.TokenHeader];
            string apikey = req.Headers[Constants.ApikeyHeader];
            string usr = req.Headers[Constants.LoginUserNameHeader];
            string pwd = req.Headers[Constants.LoginPasswordHeader];

            if (token != null ? tokens.Contains(token)
                : apikey != null ? data.apikeys.Contains(apikey)
                : usr != null && data.users.Any(u => u.usr == usr && u.pwd == pwd))
                return;

            throw new HttpError(401, token != null ? "Invalid token." : apikey != null ? "Invalid API key." : "Missing or invalid credentials.");
        }

        static Type MoneyDataType(string type)
        {
            Type t;
            if (!MoneyDataTypes.TryGetValue(type, out t))
                throw new HttpError(404, "Unknown document type: " + type);
            return t;
        }

        static IEnumerable<StubDocument> Documents(string type, int idWarehouse)
        {
            return data.documents.Where(d => string.Equals(d.type, type, StringComparison.OrdinalIgnoreCase) && d.document.id_warehouse == idWarehouse);
        }

        static string LastDocument(string type, string idWarehouse, string docNumbering)
        {
            Type t = MoneyDataType(type);
            int wh;
            int.TryParse(idWarehouse, out wh);
            StubDocument last = Documents(type, wh)
                .OrderByDescending(d => DateTime.Parse(d.document.date))
                .ThenByDescending(d => d.document.doc_number)
                .FirstOrDefault();
            if (last == null)
                throw new HttpError(404, string.Format("No document of type {0} in warehouse {1}.", type, idWarehouse));

            return ToMoneyData(t, new[] { last }, docNumbering);
        }

        static string DocumentsSince(string type, string input)
        {
            Type t = MoneyDataType(type);
            JObject request;
            try { request = JObject.Parse(input); }
            catch (JsonException) { throw new HttpError(400, "The body is not a batch request."); }

            DateTime from;
            if (!DateTime.TryParse((string)request["date_from"], out from))
                throw new HttpError(400, "Invalid date_from: '" + (string)request["date_from"] + "'");

            var numbering = new MoneyS3params { doc_numbering = request["doc_numbering_list"]?.ToObject<List<MoneyS3numbering>>() };
            var docs = Documents(type, (int?)request["id_warehouse"] ?? -1)
                .Where(d => DateTime.Parse(d.document.date) >= from)
                .OrderBy(d => DateTime.Parse(d.document.date))
                .ThenBy(d => d.document.doc_number);
            return ToMoneyData(t, docs, numbering.GetDokNumbering(type));
        }

        /// <summary>The MoneyData class of the type, holding one BaseDoklad for each document.</summary>
        static string ToMoneyData(Type t, IEnumerable<StubDocument> docs, string docNumbering)
        {
            object moneyData = Activator.CreateInstance(t);
            var list = (BaseDokladList)t.GetField("DokladList").GetValue(moneyData);
            foreach (StubDocument d in docs)
            {
                var doklad = new BaseDoklad
                {
                    CisloDokladu = d.document.doc_number.ToString(),
                    DRada = docNumbering,
                    Datum = d.document.date,
                    DatSkPoh = d.document.date,
                    Nadpis = d.title,
                    Celkem = d.document.wh_doc_items.Sum(i => i.GetSubtotalPrice()),
                };
                foreach (WhDocItem item in d.document.wh_doc_items)
                {
                    doklad.Polozka.Add(new BasePolozka
                    {
                        Nazev = item.name,
                        PocetMJ = item.amount_base_unit,
                        KmKarta = new KmKarta { Katalog = item.product_code, Popis = item.name, MJ = item.base_unit },
                        SeznamDodavek = new List<Dodavka>
                        {
                            new Dodavka { Oznaceni = item.lot, DatExp = item.date_exp, PocetMJ = item.amount_base_unit, Cena = item.GetUnitBasePrice() }
                        },
                    });
                }
                list.Add(doklad);
            }

            using (var ms = new MemoryStream())
            {
                using (var w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
                    new XmlSerializer(t).Serialize(w, moneyData);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// Syncs the product store against the catalogue: new codes are created, changed ones
        /// updated, and codes missing from the catalogue deleted.
        /// </summary>
        static string SyncProducts(string input)
        {
            KartyMoneyData catalogue;
            try
            {
                XmlDocument xml = JsonConvert.DeserializeXmlNode(input);
                if (xml.DocumentElement?.Name != "MoneyData" || xml.DocumentElement["SeznamKmKarta"] == null)
                    throw new InvalidDataException();
                catalogue = (KartyMoneyData)new XmlSerializer(typeof(KartyMoneyData)).Deserialize(new XmlNodeReader(xml));
            }
            catch (Exception)
            {
                throw new HttpError(400, "The body is not a Money S3 product catalogue (MoneyData / SeznamKmKarta / KmKarta).");
            }

            var response = new UploadProductsResponse();
            var inCatalogue = new HashSet<string>();
            foreach (KmKarta card in catalogue.SeznamKmKarta)
            {
                if (!card.HasProductId())
                {
                    response.AddSkippedItem(card.Zkrat ?? card.Popis, "The card has no product id (Katalog).");
                    continue;
                }
                if (!inCatalogue.Add(card.GetProductId()))
                {
                    response.AddSkippedItem(card.GetProductId(), "The product id (Katalog) is already on another card.");
                    continue;
                }

                Product product = card.GetProductObject();
                int index = data.products.FindIndex(p => p.product_code == product.product_code);
                if (index < 0)
                {
                    data.products.Add(product);
                    response.created_count++;
                }
                else if (Content(data.products[index]) != Content(product))
                {
                    data.products[index] = product;
                    response.updated_count++;
                }
            }
            response.deleted_count = data.products.RemoveAll(p => !inCatalogue.Contains(p.product_code));

            return JsonConvert.SerializeObject(new { upload_details = response });
        }

        /// <summary>What a catalogue card sets on a product.</summary>
        static string Content(Product p)
        {
            return JsonConvert.SerializeObject(new object[] { p.name, p.active, p.category, p.base_unit, p.base_unit_barcode,
                p.lot_level, p.description, p.weight_brutto, p.weight_netto, p.weight_unit, p.meta?.note });
        }
    }
}
