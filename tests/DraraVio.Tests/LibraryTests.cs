/*
 * Exercises the object library directly, with no service: Money S3 XML shapes, contract reading
 * and writing, Auth permission and third-party checks, error building through a caller's
 * ErrorHelper, direction and currency constants, and turning a batch into a priced warehouse
 * document. Two helpers serialize with XmlSerializer or read with DataContractSerializer. The
 * tests set up all their objects themselves and share no state, so they can run in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using TorroDex;
using TorroDex.Objects;
using TorroDex.Objects.MoneyS3;
using Xunit;

namespace DraraVio.Tests
{
    /// <summary>The object library's jobs, through its own classes, as its callers use them.</summary>
    public class LibraryTests
    {
        /// <summary>
        /// Serializes with XmlSerializer, as the Money S3 classes are written, and parses the text
        /// back so elements can be inspected.
        /// </summary>
        private static XDocument WriteXml<T>(T value)
        {
            var sw = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(sw, value);
            return XDocument.Parse(sw.ToString());
        }

        /// <summary>
        /// Reads with DataContractSerializer, as the API objects are read. That serializer does not
        /// run constructors, so any default seen afterwards must be set while reading.
        /// </summary>
        private static T ReadContract<T>(string xml)
        {
            return (T)new DataContractSerializer(typeof(T)).ReadObject(XmlReader.Create(new StringReader(xml)));
        }

        // --- Money S3 document and product-card XML shapes

        [Fact]
        public void DocumentXmlHasTheTypesListAndLinesDirectlyUnderTheDocument()
        {
            var doklad = new BaseDoklad { CisloDokladu = "7" };
            doklad.Polozka.Add(new BasePolozka { Nazev = "A", SeznamDodavek = new List<Dodavka> { new Dodavka { Oznaceni = "L1" } } });
            doklad.Polozka.Add(new BasePolozka { Nazev = "B" });
            var data = new DodaciListVydanyMoneyData();
            data.DokladList.Add(doklad);

            // Lines sit as repeated Polozka elements directly inside DLVyd with no wrapper, and a
            // line with no serial numbers writes no SeznamVC.
            XElement root = WriteXml(data).Root;
            Assert.Equal("MoneyData", root.Name.LocalName);
            XElement doc = root.Element("SeznamDLVyd").Element("DLVyd");
            Assert.Equal(2, doc.Elements("Polozka").Count());
            Assert.Equal("L1", (string)doc.Element("Polozka").Element("SeznamDodavek").Element("Dodavka").Element("Oznaceni"));
            Assert.Null(doc.Elements("Polozka").Last().Element("SeznamVC"));
        }

        [Fact]
        public void CatalogueCardsReadBackAndBecomeProducts()
        {
            string xml = "<MoneyData><SeznamKmKarta>" +
                "<KmKarta><Popis>Služba</Popis><Zkrat>S1</Zkrat><Katalog>P1</Katalog><TypKarty>sluzba</TypKarty><EvVyrCis>1</EvVyrCis><Hmotnost>2.5</Hmotnost></KmKarta>" +
                "<KmKarta><Popis>Bez čísla</Popis></KmKarta>" +
                "</SeznamKmKarta></MoneyData>";
            var cards = ((KartyMoneyData)new XmlSerializer(typeof(KartyMoneyData)).Deserialize(new StringReader(xml))).SeznamKmKarta;

            // The first card maps Katalog to product_code, Popis to name, and Zkrat to both
            // description and meta.note. Missing MJ gives "ks", TypKarty "sluzba" gives category
            // 6, EvVyrCis 1 gives lot_level 2, and Hmotnost 2.5 gives weight_netto.
            Product p = cards[0].GetProductObject();
            Assert.Equal(new object[] { "P1", "Služba", "S1", "ks", 6, 2, 2.5, "S1" },
                new object[] { p.product_code, p.name, p.description, p.base_unit, p.category, p.lot_level, p.weight_netto, p.meta.note });
            // A card without Katalog has no product id yet still converts, with category 1,
            // lot_level 0, unit "ks" and an empty description.
            Assert.False(cards[1].HasProductId());
            Product bare = cards[1].GetProductObject();
            Assert.Equal(new object[] { 1, 0, "ks", "" }, new object[] { bare.category, bare.lot_level, bare.base_unit, bare.description });
            Assert.Equal(3, new KmKarta { TypKarty = "vyrobek" }.GetProductObject().category);
        }

        [Fact]
        public void StockKindMapsToACategoryIgnoringCase()
        {
            // m gives 1, Z gives 4 and v gives 3, whatever the case, and an unknown kind x gives
            // 0.
            Assert.Equal(new[] { 1, 4, 3, 0 }, new[] { "m", "Z", "v", "x" }.Select(k => new KonfiguraceKarty { Druh_zas = k }.GetProductCategory()));
        }

        // --- API objects: contract names and defaults after reading

        [Fact]
        public void ObjectsReadWithoutOptionalMembersGetTheirDefaults()
        {
            // Only id_warehouse and one item name are in the XML. doc_number still reads -1 and
            // meta is not null, and the item without a number is not valid.
            WhDocument doc = ReadContract<WhDocument>("<wh_document><id_warehouse>3</id_warehouse><wh_doc_items><wh_doc_item><name>x</name></wh_doc_item></wh_doc_items></wh_document>");
            Assert.Equal(3, doc.id_warehouse);
            Assert.Equal(-1, doc.doc_number);
            Assert.NotNull(doc.meta);
            Assert.False(doc.wh_doc_items.Single().IsValidItemNumber());

            BatchSettings settings = ReadContract<BatchSettings>("<batch_settings/>");
            // Missing numbers read as -1 and missing meta as an object, for batch settings,
            // company and API key alike.
            Assert.Equal(new long[] { -1, -1 }, new long[] { settings.batch_number, settings.truck });
            Assert.Equal(-1, ReadContract<Company>("<company/>").cid);
            Assert.NotNull(ReadContract<ApiKey>("<api_key><key>k</key></api_key>").meta);
        }

        [Fact]
        public void ServerSideMembersAreNotWritten()
        {
            var sw = new StringWriter();
            using (var w = XmlWriter.Create(sw))
                new DataContractSerializer(typeof(Auth)).WriteObject(w, new Auth { username = "secret-user", cid = 5, currency = "EUR" });
            XElement auth = XElement.Parse(sw.ToString());
            Assert.Equal("auth", auth.Name.LocalName);
            Assert.Equal("5", (string)auth.Element("cid"));
            Assert.DoesNotContain("secret-user", sw.ToString());
        }

        [Fact]
        public void ResourcesAreWrittenUnderTheirOwnNames()
        {
            foreach (string name in new[] { "PRODUCT_GROUP", "XENUM" })
            {
                var sw = new StringWriter();
                using (var w = XmlWriter.Create(sw))
                    new DataContractSerializer(typeof(Auth)).WriteObject(w, new Auth { resource = (Auth.Noun)Enum.Parse(typeof(Auth.Noun), name) });
                Assert.Equal(name, (string)XElement.Parse(sw.ToString()).Element("resource"));
            }
        }

        // --- Auth permission checks and third-party state

        [Fact]
        public void AdminChecksFollowTheRole()
        {
            var admin = new Auth { role = Auth.Roles.ADMIN };
            var total = new Auth { role = Auth.Roles.TOTALADMIN };
            // ADMIN may view its own company and change users, but only TOTALADMIN may delete a
            // warehouse or work in another cid. USER may not generate keys for others.
            Assert.True(admin.AdminThatCanViewOwnCompany() && admin.AdminThatCanChangeUsers());
            Assert.False(admin.AdminThatCanDeleteWarehouse() || admin.IsTotalSystemAdmin() || admin.AdminThatCanCreateUserInAnotherCid());
            Assert.True(total.AdminThatCanDeleteWarehouse() && total.AdminThatCanViewUserInAnotherCid());
            Assert.False(new Auth { role = Auth.Roles.USER }.AdminThatCanGenerateKeysForOtherUsers());
            // Success needs both authorized and authenticated.
            Assert.False(new Auth { authorized = true }.Success());
            Assert.True(new Auth { authorized = true, authenticated = true }.Success());
        }

        [Fact]
        public void ThirdPartyStateComesFromTheCompanysExtras()
        {
            var company = new Company();
            // The extras key 3party.moneyS3.enabled set to "1" as bool turns Money S3 on. Called
            // with no argument, the check is true with Money S3 alone on, while iDoklad, None and
            // an Auth without a company give false.
            CompanyExtras.Add(company.extras, "3party.moneyS3.enabled", "1", "bool");
            var auth = new Auth { Company = company };

            Assert.True(auth.IsThirdPartyActive(ThirdPartyEnum.Money_S3));
            Assert.True(auth.IsThirdPartyActive());
            Assert.False(auth.IsThirdPartyActive(ThirdPartyEnum.iDoklad));
            Assert.False(auth.IsThirdPartyActive(ThirdPartyEnum.None));
            Assert.False(new Auth().IsThirdPartyActive(ThirdPartyEnum.Money_S3));

            // An iDoklad key under its own prefix is enough for the company to count it as
            // enabled, and deleting the Money S3 key turns that party off again.
            CompanyExtras.Add(company.extras, new ThirdPartyIdokladConnection().GetCompanyExtrasPrefix("clientid"), "x", "string");
            Assert.True(company.IsThirdPartyEnabled(ThirdPartyEnum.iDoklad));
            CompanyExtras.Delete(company.extras, "3party.moneyS3.enabled");
            Assert.False(company.IsThirdPartyEnabled(ThirdPartyEnum.Money_S3));
        }

        [Fact]
        public void PMbatchExtrasAreAddedToAndDeletedFromTheBatch()
        {
            var batch = new PMbatch();
            PMbatchExtras.Add(batch.batch_extras, "room", "A1");
            PMbatchExtras.Add(batch.batch_extras, "room", "A2");
            PMbatchExtras.Delete(batch.batch_extras, "room");
            // Two adds of one key and one delete are expected to leave a single entry holding the
            // later value, A2.
            Assert.Equal("A2", batch.batch_extras.Single().value);
        }

        // --- Error with a caller's ErrorHelper

        private class ListErrorHelper : ErrorHelper
        {
            public readonly List<string> Logged = new List<string>();
            public string Text = "Value {0} is too long";
            /// <summary>
            /// Collects logged lines so the test can search them, and returns the same text for
            /// every error code.
            /// </summary>
            public override void LogError(string error) { Logged.Add(error); }
            public override string LookupLocalized(Error.Code err) { return Text; }
        }

        [Fact]
        public void ErrorTextComesFromTheHelperWithShortenedSubstitutions()
        {
            var helper = new ListErrorHelper();
            var error = new Error(helper, Error.Code.ERR_TOO_LONG, new List<string> { "product", "name" }, "Test", new string('x', 80));

            // The 80-character substitution is cut to 50 before formatting, and the locator is
            // logged joined by a dot as product.name.
            Assert.Equal("Value " + new string('x', 50) + " is too long", error.error);
            Assert.Equal(new[] { "product", "name" }, error.invalid_field_locator);
            Assert.Contains(helper.Logged, l => l.Contains("MAKE VALIDATION ERROR in: Test FIELD: product.name"));
        }

        [Fact]
        public void ErrorKeepsTheTextWhenItCannotBeFormattedAndLogsAMissingLocator()
        {
            var helper = new ListErrorHelper { Text = "Between {0} and {1}" };
            var error = new Error(helper, Error.Code.ERR_VALUE_EMPTY, new List<string>(), "Test", "1");

            // The text has {1} but only one value is given, so formatting fails; the unformatted
            // text is kept and the failure is logged. An empty locator list is logged as well.
            Assert.Equal("Between {0} and {1}", error.error);
            Assert.Contains("EXCEPTION WHILE FORMATTING PARAMS", helper.Logged);
            Assert.Contains("ERROR LIST CONTAINS NO LOCATORS", helper.Logged);
            // ERR_UPDATE_NONEXISTENT with an empty locator list is expected not to log the
            // missing-locator line.
            new Error(helper = new ListErrorHelper(), Error.Code.ERR_UPDATE_NONEXISTENT, new List<string>(), "Test");
            Assert.DoesNotContain("ERROR LIST CONTAINS NO LOCATORS", helper.Logged);
        }

        // --- Constants and currency

        [Fact]
        public void DirectionsAndSignsMapBothWays()
        {
            Assert.Equal(new[] { 1, -1, 0, 1, 1 }, new[] { "I", "O", "U", "T", null }.Select(Constants.GetSignForDirection));
            Assert.Equal(new[] { "O", "I", "U" }, new[] { -1, 1, 0 }.Select(s => Constants.GetDirectionForSign(s)));
            // A second argument comes back for -1 in place of O, and a sign outside -1, 0 and 1
            // throws a plain Exception, the exact type Assert.Throws needs.
            Assert.Equal("T", Constants.GetDirectionForSign(-1, "T"));
            Assert.Throws<Exception>(() => Constants.GetDirectionForSign(2));
        }

        [Fact]
        public void CurrencyForLanguageFallsBackToEuro()
        {
            Assert.Equal("USD", Constants.GetCurrencyForLanguage("en-US"));
            Assert.Equal("CZK", Constants.GetCurrencyForLanguage("cs-CZ"));
            // A culture name that cannot be recognised, and null, both give DEFAULT_CURRENCY.
            Assert.Equal(Constants.DEFAULT_CURRENCY, Constants.GetCurrencyForLanguage("xx-nonsense"));
            Assert.Equal(Constants.DEFAULT_CURRENCY, Constants.GetCurrencyForLanguage(null));
        }

        // --- Warehouse documents

        private static BatchItem Item(string code, string lot, decimal amount, decimal price)
        {
            return new BatchItem { product_code = code, lot = lot, amount_base_unit = amount, unit_price = new BasePriceObject(price), name = code };
        }

        [Fact]
        public void BatchBecomesADocumentWithLinesMergedByLotProductAndPrice()
        {
            var batch = new Batch
            {
                batch_settings = new BatchSettings { id_warehouse = 2, direction = "O" },
                batch_items = new List<BatchItem>
                {
                    Item("P1", "L1", 2, 10m), Item("P1", "L1", 3, 10m), Item("P1", "L2", 1, 10m),
                    Item("P1", "L1", 1, 12m), Item("P2", "L1", 4, 10m), Item("P1", null, 1, 10m), Item("P1", "", 1, 10m),
                }
            };
            batch.PutMissingDirectionSigns();
            WhDocument doc = batch.ToDocument();

            // Lines merge when lot, product and price all match. The two P1/L1 lines at price 10
            // give 5, while a different lot, a price of 12 and product P2 each start a new line. A
            // null lot and an empty lot merge into one line of 2. mapping gives each batch item
            // the index of its document line.
            Assert.Equal(new[] { 5m, 1m, 1m, 4m, 2m }, doc.wh_doc_items.Select(i => i.amount_base_unit));
            Assert.Equal(new[] { 0, 0, 1, 2, 3, 4, 4 }, batch.batch_items.Select(i => i.mapping));
            // Direction O signs the amounts, so the first line's 5 reads as -5.
            Assert.Equal(-5m, doc.wh_doc_items[0].GetAmountBaseUnits());
            Assert.Equal("O", doc.direction);
        }

        [Fact]
        public void PriceTotalIsSignedByDirection()
        {
            var doc = new WhDocument { direction = "O" };
            doc.wh_doc_items.Add(new WhDocItem { amount_base_unit = 4, unit_price = new BasePriceObject(12.5m) });
            doc.wh_doc_items.Add(new WhDocItem { amount_base_unit = 3 });
            doc.UpdatePriceOverview(new Auth { currency = "CZK" });
            // 4 × 12.5 = 50, signed by O to -50; the line without a unit price adds nothing. The
            // currency is taken from the Auth.
            Assert.Equal(-50m, doc.price_overview.total);
            Assert.Equal("CZK", doc.price_overview.currency);

            doc.direction = "S";
            doc.UpdatePriceOverview(new Auth { currency = "EUR" });
            // Direction S is expected to give a total of 0. The CZK already set stays, even though
            // the Auth now has EUR.
            Assert.Equal(0m, doc.price_overview.total);
            Assert.Equal("CZK", doc.price_overview.currency);
        }

        [Fact]
        public void LotDateIsReadInEachAcceptedForm()
        {
            // Built from the current two-digit year, since the date expected for the six-digit
            // day-first form depends on it.
            string yy = DateTime.Now.ToString("yy");
            // Accepted forms are a date with a time, yyyyMMdd followed by more text, ddMMyyyy and
            // yyMMdd. LOT-7 matches none of them and gives an empty string.
            Assert.Equal("2027-06-30", Batch.RecognizeLotDate("2027-06-30 08:00"));
            Assert.Equal("2027-06-30", Batch.RecognizeLotDate("20270630X"));
            Assert.Equal("2027-06-30", Batch.RecognizeLotDate("30062027"));
            Assert.Equal("2027-03-31", Batch.RecognizeLotDate("270331"));
            Assert.Equal($"20{yy}-02-01", Batch.RecognizeLotDate($"0102{yy}"));
            Assert.Equal("", Batch.RecognizeLotDate("LOT-7"));
        }

        [Fact]
        public void IdsAreFilledInAfterAnInsert()
        {
            var doc = new WhDocument();
            doc.wh_doc_items.Add(new WhDocItem());
            doc.PutMissingId("42");
            doc.PutMissingId("not a number");
            // "42" fills the number on every line, and a value that is not a number leaves 42 in
            // place.
            Assert.Equal(42, doc.wh_doc_items[0].doc_number);

            var batch = new Batch { batch_settings = new BatchSettings(), batch_items = new List<BatchItem> { new BatchItem() } };
            batch.PutMissingId("9");
            Assert.Equal(9, batch.batch_items[0].batch_number);

            var product = new Product { packaging = new List<ProductPackaging> { new ProductPackaging() } };
            product.PutMissingId("P7");
            Assert.Equal("P7", product.packaging[0].product_code);

            // Read without their lists, a product and a document still take the id.
            product = ReadContract<Product>("<product/>");
            product.PutMissingId("P8");
            Assert.Equal("P8", product.product_code);
            var document = ReadContract<Document>("<document/>");
            document.PutMissingId("D1");
            Assert.Equal("D1", document.document_number);
        }

        // --- Upload results and numbering lookup

        [Fact]
        public void SkippedItemsAreCounted()
        {
            var response = new UploadProductsResponse();
            response.AddSkippedItem("A", "no id");
            response.AddSkippedItem("B", "duplicate");
            // Each skipped item adds to the count, and the items keep the order they were added
            // in.
            Assert.Equal(2, response.skipped_count);
            Assert.Equal("duplicate", response.skipped_items[1].error_message);
        }

        [Fact]
        public void NumberingIsLookedUpByTypeIgnoringCase()
        {
            var ms3 = new MoneyS3params { doc_numbering = new List<MoneyS3numbering> { new MoneyS3numbering("DLPrij", "DP"), new MoneyS3numbering("dlprij", "X") } };
            // Types match ignoring case, and the first match wins, so DP is returned rather than
            // X. An unknown type, a null type or an empty params object give an empty string.
            Assert.Equal("DP", ms3.GetDokNumbering("DLPRIJ"));
            Assert.Equal("", ms3.GetDokNumbering("PRJ"));
            Assert.Equal("", ms3.GetDokNumbering(null));
            Assert.Equal("", new MoneyS3params().GetDokNumbering("PRJ"));
        }
    }
}
