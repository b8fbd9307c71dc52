using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace DraraVio.Tests
{
    /// <summary>The console actions, run as a user runs them, against the stand-in service.</summary>
    public class ConsoleStartTests : IClassFixture<StubService>
    {
        public const string ApiKey = "demo-apikey-0001";
        /// <summary>
        /// Four cards: P001, P002 and P004 carry a Katalog, while VZORKA has none and is the card
        /// counted as skipped.
        /// </summary>
        public const string Catalogue = @"<?xml version=""1.0"" encoding=""utf-8""?>
<MoneyData ICAgendy="""" KodAgendy="""">
  <SeznamKmKarta>
    <KmKarta><Popis>Skrutka M6x40</Popis><Zkrat>SKR-M6</Zkrat><MJ>ks</MJ><Katalog>P001</Katalog><BarCode>8580001000011</BarCode><Hmotnost>0.01</Hmotnost></KmKarta>
    <KmKarta><Popis>Matica M6 pozinkovaná</Popis><Zkrat>MAT-M6</Zkrat><MJ>ks</MJ><Katalog>P002</Katalog><Hmotnost>0.005</Hmotnost></KmKarta>
    <KmKarta><Popis>Podložka 6</Popis><Zkrat>POD-6</Zkrat><MJ>ks</MJ><Katalog>P004</Katalog></KmKarta>
    <KmKarta><Popis>Vzorka</Popis><Zkrat>VZORKA</Zkrat><MJ>ks</MJ></KmKarta>
  </SeznamKmKarta>
</MoneyData>";

        private readonly StubService service;

        public ConsoleStartTests(StubService service)
        {
            this.service = service;
        }

        /// <summary>
        /// Loads an output XML file from the run's folder and returns every element of the given
        /// name, one for each document written.
        /// </summary>
        private static XElement[] Documents(ProgramRun run, string file, string element)
        {
            return XDocument.Load(Path.Combine(run.Folder, file)).Descendants(element).ToArray();
        }

        [Theory]
        [InlineData("PRJ", "Prijemka", "PR", "103")]
        [InlineData("VYD", "Vydejka", "VY", "112")]
        [InlineData("DLPRIJ", "DLPrij", "DP", "122")]
        [InlineData("DLVYD", "DLVyd", "DV", "132")]
        public void LastDocumentOfTheTypeIsSaved(string action, string element, string series, string number)
        {
            var run = new ProgramRun(service.Url);
            string output = run.Run($"-nowindow -ms3 -a {action} -apikey {ApiKey}");

            Assert.Contains($"Action '{action}' finished: Vytvoreny XML subor: 'doklady.xml'", output);
            XElement doc = Assert.Single(Documents(run, "doklady.xml", element));
            Assert.Equal(series, (string)doc.Element("DRada"));
            Assert.Equal(number, (string)doc.Element("CisloDokladu"));
        }

        [Fact]
        public void AllDocumentsSinceTheDateAreSaved()
        {
            var run = new ProgramRun(service.Url);
            string output = run.Run($"-nowindow -ms3 -a DLPRIJ -df 2026-11-01 -o since.xml -apikey {ApiKey}");

            Assert.Contains("Action 'DLPRIJ' finished: Vytvoreny XML subor: 'since.xml'", output);
            XElement[] docs = Documents(run, "since.xml", "DLPrij");
            Assert.Equal(new[] { "121", "122" }, docs.Select(d => (string)d.Element("CisloDokladu")));
            Assert.All(docs, d => Assert.Equal("DP", (string)d.Element("DRada")));
        }

        [Fact]
        public void CatalogueIsUploadedAndTheCountsPrinted()
        {
            // A separate service, so the counts start from its data file and the creates, updates
            // and deletes of the upload stay out of the shared fixture.
            using (var fresh = new StubService())
            {
                var run = new ProgramRun(fresh.Url);
                File.WriteAllText(Path.Combine(run.Folder, "karty.xml"), Catalogue);
                string output = run.Run($"-nowindow -ms3 -a IMP-KARTY -i karty.xml -apikey {ApiKey}");

                Assert.Contains("Action 'IMP-KARTY' finished: Odoslanie udajov na server prebehlo v poriadku:\n" +
                    "Pocet novych zaznamov: 1\nPocet upravenych zaznamov: 1\nPocet vymazanych zaznamov: 1\nPocet preskocenych zaznamov: 1", output);
                Assert.Contains(".. preskočený záznam: 'VZORKA' - chyba: The card has no product id (Katalog).", run.Log);
                // The catalogue is also kept as JSON under tmp, and one such file must hold the
                // P004 card.
                Assert.Contains(Directory.GetFiles(Path.Combine(run.Folder, "tmp"), "*.json"),
                    f => File.ReadAllText(f).Contains("\"Katalog\":\"P004\""));
            }
        }

        [Theory]
        [InlineData("-nowindow -ms3 -a INV -apikey " + ApiKey, "Action 'INV' failed with an error: Inventura nie je povolena!")]
        [InlineData("-nowindow -ms3 -a XYZ -apikey k", "Action 'XYZ' failed with an error: Unsupported action for Money S3: 'XYZ'")]
        [InlineData("-nowindow -t pohoda -a PRJ -apikey " + ApiKey, "Action 'PRJ' failed with an error: Invalid ERP type: 'pohoda'")]
        [InlineData("-nowindow -ms3 -a IMP-KARTY -i missing.xml -apikey " + ApiKey, "Action 'IMP-KARTY' failed with an error: Input file 'missing.xml' does not exist")]
        [InlineData("-nowindow -ms3 -a VYD -apikey wrong-key",
            "Action 'VYD' failed with an error: Get last batch failed with status code (Unauthorized) and return value:  {\"error\":\"Invalid API key.\"}")]
        [InlineData("-nowindow -ms3 -a VYD -df 2026-11-01 -apikey wrong-key",
            "Action 'VYD' failed with an error: Get batches failed with status code (Unauthorized) and return value:  {\"error\":\"Invalid API key.\"}")]
        public void RefusalsPrintTheProgramsMessage(string args, string message)
        {
            var run = new ProgramRun(service.Url);
            Assert.Contains(message, run.Run(args));
        }

        [Fact]
        public void ConfigWithoutWarehouseIsRefusedAtStart()
        {
            var run = new ProgramRun(service.Url);
            // With no warehouseId in the allavo settings the program stops at start, so the output
            // begins with the refusal and no doklady.xml is written.
            run.SetConfig("allavo", "warehouseId", null);
            string output = run.Run($"-nowindow -ms3 -a PRJ -apikey {ApiKey}");

            Assert.StartsWith("Invalid warehouse ID", output);
            Assert.False(File.Exists(Path.Combine(run.Folder, "doklady.xml")));
        }

        [Fact]
        public void TypeWithoutNumberingSeriesFailsBeforeAnyRequest()
        {
            // No service answers here, so a request would end in a connection error instead.
            var run = new ProgramRun("http://127.0.0.1:9");
            // With no numbering series for PRJ, the action has to fail on the program's own check.
            run.SetConfig("moneyS3", "PRJ.drada", null);
            Assert.Contains("Action 'PRJ' failed with an error: Invalid doc numbering", run.Run($"-nowindow -ms3 -a PRJ -apikey {ApiKey}"));
        }

        [Fact]
        public void CredentialsGoOutApiKeyFirstAndAreMaskedInTheLog()
        {
            var run = new ProgramRun(service.Url);
            // A wrong key beside a good user and password: the key is the one sent.
            Assert.Contains("Invalid API key.", run.Run("-nowindow -ms3 -a PRJ -apikey wrong-key -u demo -p demo-heslo"));
            Assert.Contains("finished", run.Run("-nowindow -ms3 -a PRJ -u demo -p demo-heslo"));

            run.SetConfig("allavo", "apikey", ApiKey);
            Assert.Contains("finished", run.Run("-nowindow -ms3 -a PRJ"));

            // Arguments are logged joined by dots, with the values after -apikey and -p replaced
            // by ***.
            Assert.Contains("Loaded params: -nowindow.-ms3.-a.PRJ.-apikey.***.-u.demo.-p.***", run.Log);
            Assert.DoesNotContain("demo-heslo", run.Log);
        }
    }
}
