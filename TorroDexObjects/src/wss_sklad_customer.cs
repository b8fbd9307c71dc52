namespace TorroDex.Objects {
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// Unit price with tax rate and currency. base_price travels under the wire name "base";
    /// tax_rate and currency keep their property names.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="base_price_object", Namespace="")]
    public class BasePriceObject : System.ICloneable {
        [DataMember(Name="base")]
        public decimal base_price { get; set; }
        [DataMember]
        public decimal tax_rate { get; set; }
        [DataMember]
        public string currency { get; set; }

        public BasePriceObject() { }
        /// <summary>
        /// Sets only price and currency, leaving tax_rate at 0. Currency is null when the argument
        /// is omitted.
        /// </summary>
        public BasePriceObject(decimal unitPrice, string sCurrency = null) {
            base_price = unitPrice;
            currency = sCurrency;
        }

        public object Clone() {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Scanned item row of a PM batch. cid and pm_batch_number have no DataMember, so they are
    /// never serialized; PMbatch.PutMissingId fills pm_batch_number.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="pm_batch_item", Namespace="")]
    public class PMbatchItem {
        public int cid { get; set; }
        public long pm_batch_number { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=1)]
        public string item_key { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=2)]
        public string date_scanned { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string status_key { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string location_key { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string building_key { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string room_key { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int add { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string item_name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string owner_name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string center_key { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string group_key { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string item_type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=99)]
        public TableMetadata meta { get; set;  } = new TableMetadata();

        /// <summary>
        /// The serializer creates the object without running the meta initializer, so this callback
        /// recreates meta before members are read. A meta present in the payload then replaces it.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            meta = new TableMetadata();
        }
    }

    /// <summary>
    /// Key/value pair attached to a PMbatch; the list may hold several entries with the same key.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="pm_batch_extras", Namespace="")]
    public class PMbatchExtras {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string key { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string value { get; set; }

        /// <summary>
        /// Appends without looking for an existing key, so repeated calls with the same key leave
        /// duplicates, and Delete removes only the first of them.
        /// </summary>
        public static void Add(List<PMbatchExtras> list, string v1, string v2) {
            list.Add(new PMbatchExtras() {key=v1, value=v2});
        }

        /// <summary>
        /// Removes the first entry whose key equals v under case-sensitive string ==, then returns
        /// at once. Because of that early return the foreach never continues over a list it has
        /// just changed. When nothing matches, the list is left as it was.
        /// </summary>
        internal static void Delete(List<PMbatchExtras> list, string v)  {
            foreach (PMbatchExtras bx in list) {
                if (bx.key == v) {
                    list.Remove(bx);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Header of a PM batch. cid carries no DataMember and is not serialized.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="pm_batch_settings", Namespace="")]
    public class PMbatchSettings {
        public int cid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long pm_batch_number { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int batch_order { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=99)]
        public TableMetadata meta { get; set;  } = new TableMetadata();

        /// <summary>
        /// A payload without pm_batch_number yields -1 here rather than 0. meta is recreated
        /// because initializers do not run during deserialization.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            this.pm_batch_number = -1;
            this.meta = new TableMetadata();
        }
    }

    /// <summary>
    /// PM batch envelope: settings, extras and scanned items, serialized in that order.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="pm_batch", Namespace="")]
    public class PMbatch : System.ICloneable {

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=0)]
        public PMbatchSettings batch_settings { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=1)]
        public System.Collections.Generic.List<PMbatchExtras> batch_extras { get; set; } = new System.Collections.Generic.List<PMbatchExtras>();

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Collections.Generic.List<PMbatchItem> items { get; set; } = new System.Collections.Generic.List<PMbatchItem>();

        /// <summary>
        /// Parses id as a long into batch_settings, then copies it into every item. A non-numeric,
        /// overflowing or null id, or a null batch_settings, lands in the catch with the items
        /// untouched. If parsing succeeded but items is null, the settings already hold the new
        /// number.
        /// </summary>
        public void PutMissingId(string id) {

            try {
                this.batch_settings.pm_batch_number = long.Parse(id);
                foreach (var batchItem in items) {
                    batchItem.pm_batch_number = this.batch_settings.pm_batch_number;
                }
            }
            catch (System.Exception ) {
                return;
            }
        }

        /// <summary>
        /// Shallow copy: the clone shares batch_settings and both lists with the original, so
        /// adding items through one shows in the other.
        /// </summary>
        public object Clone() {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Warehouse batch as sent by a client: settings header, key/value extras and scanned item
    /// rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="batch", Namespace="")]
    public class Batch : System.ICloneable {

        // =========== key params
        // #HEADER INFO
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=0)]
        public BatchSettings batch_settings { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=1)]
        public System.Collections.Generic.List<BatchExtras> batch_extras { get; set; } = new System.Collections.Generic.List<BatchExtras>();

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Collections.Generic.List<BatchItem> batch_items { get; set; } = new System.Collections.Generic.List<BatchItem>();

        /// <summary>
        /// Builds one WhDocument from the batch, merging items that share a key. It also writes
        /// into each BatchItem.mapping the index of the document row it contributed to, so callers
        /// can relate batch rows to document rows afterwards.
        /// </summary>
        public WhDocument ToDocument() {
            // Header values come from batch_settings, which must not be null; id_customer is
            // always 0 here.
            var doc = new WhDocument() {
                cid = batch_settings.cid,
                id_warehouse = batch_settings.id_warehouse,
                direction = batch_settings.direction,
                id_customer = 0,
                meta = batch_settings.meta,
                wh_doc_items = new List<WhDocItem>(),
                price_overview = batch_settings.price_overview
            };

            // Items with the same lot, product code and unit price are merged into one document item
            var index = new System.Collections.Hashtable();

            // Example: A(lot L1, code P, price 10), B(L1, P, 10), C(L1, P, 12) give A a new row 0,
            // B merged into row 0 (mapping 0), and C a new row 1 (mapping 1).
            foreach (var item in batch_items) {
                // Merge items
                var lkey = new System.Tuple<string,string,decimal>(item.lot ?? "", item.product_code, item.GetUnitBasePrice());

                if (index.ContainsKey(lkey)) {
                    var idx = (int)index[lkey];
                    doc.wh_doc_items[idx].Merge(item);
                    item.mapping = idx;
                }
                else {
                    // The new row's index is the list Count before Add, which is the position Add
                    // is about to use.
                    index.Add(lkey, doc.wh_doc_items.Count);
                    item.mapping = doc.wh_doc_items.Count;
                    doc.wh_doc_items.Add(item.ToDocumentItem());
                }
            }
            return doc;
        }

        /// <summary>
        /// Parses id with int.Parse and stores it in the long batch_number of the settings and of
        /// every item. An id such as "2147483648" overflows, and that failure, a bad format or a
        /// null batch_settings is swallowed, leaving the items unchanged.
        /// </summary>
        public void PutMissingId(string id) {

            try {
                this.batch_settings.batch_number = int.Parse(id);
                foreach (var batchItem in batch_items) {
                    batchItem.batch_number = this.batch_settings.batch_number;
                }
            }
            catch (System.Exception ) {
                return;
            }
        }

        /// <summary>
        /// Sets direction_sign on every item from the batch direction. Only DIRECTION_OUT gives the
        /// OUT sign; every other value, null included, gives the IN sign. A null item list returns
        /// without change, but batch_settings must be set.
        /// </summary>
        public void PutMissingDirectionSigns() {
            if (this.batch_items == null) return;
            if (this.batch_settings.direction == Constants.DIRECTION_OUT) {
                foreach (var item in this.batch_items) {
                    item.direction_sign = Constants.SIGN_DIRECTION_OUT;
                }
            }
            else {
                foreach (var item in this.batch_items) {
                    item.direction_sign = Constants.SIGN_DIRECTION_IN;
                }
            }
        }

        /// <summary>
        /// Shallow copy: settings, extras and items are the same objects in the clone and in the
        /// original.
        /// </summary>
        public object Clone() {
            return this.MemberwiseClone();
        }

        // Trys to guess YYYY-MM-DD from arbitrary lot expression YYYYMMDD or YYMMDD
        // eg. 20150101 -> 2015-01-01
        public static string RecognizeLotDate(string lot) {
            // dummy and dummy2 hold the parsed dates only to compare their distance from now. A
            // null lot throws on the Length check.
            System.DateTime dummy;

            // Check YYYY-MM-DD
            if (lot.Length >= 10 &&
                lot[4] == '-' && lot[7] == '-'
                && System.DateTime.TryParse(lot, out dummy)) {

                // The whole string must parse, yet only its first ten characters are returned.
                // "2015-01-01abc" fails here, and since its first eight and first six characters
                // are not all digits, it ends as "".
                return lot.Substring(0, 10);
            }

            // Check YYYYMMDD or DDMMYYYY
            if (lot.Length >= 8) {
                // Only the first eight characters must be digits; anything after them is ignored.
                bool isNumbers = true;
                for (int i = 0; i < 8; i++) {
                    if (lot[i] < '0' || lot[i] > '9') isNumbers = false;
                }

                if (isNumbers) {
                    // For "20150101" this yields "2015-01-01", and the DD-MM-YYYY reading
                    // "0101-15-20" fails on month 15, so YYYYMMDD is returned.
                    var YYYYMMDD = lot.Substring(0, 4) + "-" + lot.Substring(4, 2) + "-" + lot.Substring(6, 2);
                    // Rearranges the digits as YYYY-MM-DD from a day-month-year lot: "01022015"
                    // gives "2015-02-01".
                    var DDMMYYYY = lot.Substring(4, 4) + "-" + lot.Substring(2, 2) + "-" + lot.Substring(0, 2);

                    if (System.DateTime.TryParse(YYYYMMDD, out dummy)) {
                        System.DateTime dummy2;
                        if (System.DateTime.TryParse(DDMMYYYY, out dummy2)) {
                            // Both valid, pick the one closer to today
                            if (System.Math.Abs((dummy-System.DateTime.Now).TotalDays) < System.Math.Abs((dummy2 - System.DateTime.Now).TotalDays)) {
                                // The comparison is strict, so when both readings lie equally far
                                // from now, DDMMYYYY wins.
                                return YYYYMMDD;
                            }
                            return DDMMYYYY;
                        }
                        return YYYYMMDD;
                    }
                    else if (System.DateTime.TryParse(DDMMYYYY, out dummy)) {
                        // Example "01022015": the YYYYMMDD reading "0102-20-15" fails on month 20
                        // and the day-first reading "2015-02-01" is returned.
                        return DDMMYYYY;
                    }
                }
            }

            // Check YYMMDD or DDMMYY
            if (lot.Length >= 6) {
                // Reached also when eight digits gave no valid date, so such a lot is retried on
                // its first six digits.
                bool isNumbers = true;
                for (int i = 0; i < 6; i++) {
                    if (lot[i] < '0' || lot[i] > '9') isNumbers = false;
                }

                if (isNumbers) {
                    // Two-digit years are always read as 20YY. "150101" gives "2015-01-01" and,
                    // day-first, "2001-01-15"; both parse, and with today after both, 2015-01-01
                    // is nearer and YYMMDD is returned.
                    var YYMMDD = "20" + lot.Substring(0, 2) + "-" + lot.Substring(2, 2) + "-" + lot.Substring(4, 2);
                    var DDMMYY = "20" + lot.Substring(4, 2) + "-" + lot.Substring(2, 2) + "-" + lot.Substring(0, 2);

                    if (System.DateTime.TryParse(YYMMDD, out dummy)) {
                        System.DateTime dummy2;
                        if (System.DateTime.TryParse(DDMMYY, out dummy2)) { // Both valid, pick the one closer to today
                            // Strict comparison again: a tie returns DDMMYY.
                            if (System.Math.Abs((dummy-System.DateTime.Now).TotalDays) < System.Math.Abs((dummy2 - System.DateTime.Now).TotalDays)) {
                                return YYMMDD;
                            }
                            return DDMMYY;
                        }

                        return YYMMDD;
                    }
                    else if (System.DateTime.TryParse(DDMMYY, out dummy)) {
                        return DDMMYY;
                    }
                }
            }

            // No luck
            return "";
        }
    }

    /// <summary>
    /// Key/value pair attached to a Batch; Add and Delete behave like those of PMbatchExtras.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="batch_extras", Namespace="")]
    public class BatchExtras {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string key { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string value { get; set; }

        public static void Add(List<BatchExtras> list, string v1, string v2) {
            list.Add(new BatchExtras() {key=v1, value=v2});
        }

        /// <summary>
        /// Removes only the first entry whose key equals v (case-sensitive) and returns at once;
        /// with no match the list is unchanged.
        /// </summary>
        internal static void Delete(List<BatchExtras> list, string v)  {
            foreach (BatchExtras bx in list) {
                if (bx.key == v) {
                    list.Remove(bx);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// One scanned row of a Batch. Properties without DataMember (cid, lot_level, amount, unit,
    /// direction_sign, id_warehouse, alternative_unit_ratio, base_unit_barcode, mapping) are not
    /// serialized.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="batch_item", Namespace="")]
    public class BatchItem : TorroDex.Interfaces.IUnitPrice {
        public int cid { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long batch_number { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long id_batch_item { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=3)]
        public int user_visible_batch_item_id { get; set; }

        // When class is used to send inventory result, cids are joint and doc. number unkown
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=4)]
        public long? doc_number { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=5)]
        public int? doc_item_number { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=6)]
        public string product_code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=7)]
        public string lot { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=8)]
        public string timestamp_client { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=9)]
        public string date_exp { get; set; }

        /// <summary>
        /// lot_level, amount and unit stay local; prices and document rows use amount_base_unit
        /// instead.
        /// </summary>
        public int lot_level { get; set; }

        public double amount { get; set; }

        public string unit { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=12)]
        public string barcode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=13)]
        public string name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=14)]
        public string wplace { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=15)]
        public int palette { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=16)]
        public int status { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=17)]
        public decimal amount_base_unit { get; set; }

        /// <summary>
        /// Not serialized; Batch.PutMissingDirectionSigns fills it from the batch direction.
        /// </summary>
        public int direction_sign { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string base_unit { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string document_number { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public BasePriceObject unit_price { get; set; }

        public decimal GetUnitBasePrice() {
            if (unit_price != null) {
                return unit_price.base_price;
            }
            return 0;
        }

        /// <summary>
        /// Base price times base-unit quantity, e.g. 12.50 × 4 = 50.00; 0 when unit_price is null.
        /// Tax is not applied.
        /// </summary>
        public decimal GetSubtotalPrice() {
            if (unit_price != null) {
                return unit_price.base_price * amount_base_unit;
            }
            return 0;
        }

        public int id_warehouse { get; set; }

        public decimal alternative_unit_ratio { get; set; }

        public string base_unit_barcode { get; set; }

        public int mapping { get; set; }

        /// <summary>
        /// Copies lot, product, expiry, name, client timestamp, base-unit quantity, lot level and
        /// direction sign into a new document row. amount, unit, barcode and wplace are not carried
        /// over.
        /// </summary>
        internal WhDocItem ToDocumentItem() {
            var di = new WhDocItem();
            di.cid = this.cid;
            di.lot = this.lot;
            di.product_code = this.product_code;
            di.date_exp = this.date_exp;
            di.name = this.name;
            di.timestamp_from_client = this.timestamp_client;
            di.amount_base_unit = this.amount_base_unit;
            di.lot_level = this.lot_level;
            di.direction_sign = this.direction_sign;
            if (this.unit_price != null) {
                // Clones the price so later changes to the document row's price leave this item's
                // price unchanged. A null price stays null on the row.
                di.unit_price = (BasePriceObject)this.unit_price.Clone();
            }

            return di;
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=99)]
        public TableMetadata meta { get; set;  } = new TableMetadata();

        /// <summary>
        /// Recreates meta, which a deserialized instance would otherwise lack because initializers
        /// do not run.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            meta = new TableMetadata();
        }
    }

    /// <summary>
    /// Header of a Batch. cid and transfer_warehouse have no DataMember and are not serialized.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="batch_settings", Namespace="")]
    public class BatchSettings {
        public int cid { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long batch_number { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string direction { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int id_warehouse { get; set; }

        /// <summary>
        /// -1 when the object is built by code; the OnDeserializing callback gives the same default
        /// to deserialized instances.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int truck { get; set; } = -1;

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string app_version { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string document_number { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string created_date { get; set; }

        /// <summary>
        /// Only constructed instances start with a PriceOverview. The callback below does not
        /// recreate it, so after deserialization it is null unless the payload holds one.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public PriceOverview price_overview { get; set; } = new PriceOverview();

        public int? transfer_warehouse { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=99)]
        public TableMetadata meta { get; set;  } = new TableMetadata();

        /// <summary>
        /// Runs before members are read: truck and batch_number become -1 and meta is recreated,
        /// and payload values then override them.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            this.meta = new TableMetadata();
            this.truck = -1;
            this.batch_number = -1;
        }

    }

    /// <summary>
    /// One entry of a change list, pairing an agenda name with its last-change value. cid is not
    /// serialized.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="change", Namespace="")]
    public class Change {

        public int cid { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string agenda { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string last_change { get; set; }
    }

    /// <summary>
    /// Change list with the current time. The changes initializer does not run on deserialization,
    /// so a payload without changes leaves it null.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="changes", Namespace="")]
    public class Changes {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string current_time { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Change> changes { get; set; } = new System.Collections.Generic.List<Change>();
    }

    /// <summary>
    /// Company record holding its extras and its Customer data. cid is not serialized.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="company", Namespace="")]
    public class Company {

        /// <summary>
        /// EmitDefaultValue=false omits only null; the initial -1 is still written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, EmitDefaultValue=false)]
        public System.Nullable<int> allavo_id { get; set; } = -1;

        /// <summary>
        /// Starts at -1, both through the initializer and through the OnDeserializing callback;
        /// PutMissingId sets it.
        /// </summary>
        public int cid { get; set; } = -1;

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Collections.Generic.List<CompanyExtras> extras { get; set; } = new System.Collections.Generic.List<CompanyExtras>();

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public Customer customer { get; set; } = new Customer();

        [System.Runtime.Serialization.DataMemberAttribute(Order=99)]
        public TableMetadata meta { get; set;  } = new TableMetadata();

        [System.Runtime.Serialization.OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            this.cid = -1;
            this.meta = new TableMetadata();
        }

        /// <summary>
        /// Any keeps the bare "3party." prefix, so any extra with such a key counts. None always
        /// returns false. Each extra's key and the prefix are compared in lower case, and a null
        /// key would throw.
        /// </summary>
        public bool IsThirdPartyEnabled(ThirdPartyEnum type = ThirdPartyEnum.Any) {

            // Enum values not named in the switch keep the bare prefix and therefore behave like
            // Any.
            var sKey = "3party.";

            switch (type) {
                case ThirdPartyEnum.iDoklad:
                    sKey = "3party.idoklad";
                    break;
                case ThirdPartyEnum.Money_S3:
                    sKey = "3party.moneyS3";
                    break;
                case ThirdPartyEnum.None:
                    sKey = null;
                    break;
            }

            if (sKey == null) {
                return false;
            }

            // Both sides are lowered, so "3party.moneyS3" matches a key such as
            // "3Party.MONEYS3.user". A null extras list throws.
            return this.extras.Exists(e=>e.key.ToLowerInvariant().StartsWith(sKey.ToLowerInvariant()));
        }

        /// <summary>
        /// A bad or overflowing id is swallowed and cid keeps its value, -1 for a new or
        /// deserialized company.
        /// </summary>
        public void PutMissingId(string id) {
            try {
                this.cid = int.Parse(id);
            }
            catch (System.Exception) {
            }
        }
    }

    /// <summary>
    /// Typed company setting. Only key, value and type are serialized; the value_* columns stay
    /// local.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="company_extras", Namespace="")]
    public class CompanyExtras {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string key { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string type { get; set; }
        public System.Nullable<System.Int64> value_int64 { get; set; }
        public string value_varchar { get; set; }
        public System.Nullable<System.Decimal> value_decimal { get; set; }
        public System.Nullable<System.Double> value_double { get; set; }
        public System.Nullable<System.Boolean> value_bool { get; set; }

        /// <summary>
        /// Appends without checking for an existing key.
        /// </summary>
        public static void Add(List<CompanyExtras> list, string v1, string v2, string type) {
            list.Add(new CompanyExtras() {key=v1, value=v2, type=type});
        }

        /// <summary>
        /// Removes the first entry whose key equals v (case-sensitive) and returns at once; with no
        /// match nothing changes.
        /// </summary>
        public static void Delete(List<CompanyExtras> list, string v)  {
            foreach (CompanyExtras ce in list) {
                if (ce.key == v) {
                    list.Remove(ce);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Postal address. Every field starts as "", but only in constructed instances, because
    /// initializers do not run on deserialization.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="customer_address", Namespace="")]
    public class CustomerAddress : System.ICloneable {

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string street { get; set; } = "";

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string city { get; set; } = "";

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string zip { get; set; } = "";

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string country { get; set; } = "";

        /// <summary>
        /// All fields are strings, so the shallow copy is independent of the original.
        /// </summary>
        public object Clone() {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Customer record, also nested in Company. cid is not serialized.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="customer", Namespace="")]
    public class Customer : System.ICloneable {

        // Transient information regarding currently used price of this Customer
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, EmitDefaultValue=true)]
        public string price_date_field { get; set; }

        public int cid { get; set; }

        /// <summary>
        /// -1 after deserialization unless the payload sets it, 0 in a Clone, and parsed by
        /// PutMissingId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, EmitDefaultValue=true)]
        public int id_customer { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2, EmitDefaultValue=true)]
        public System.Nullable<int> id_customer_parent { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string name { get; set; } = "";

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public CustomerAddress address { get; set; } = new CustomerAddress();

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string registration_number { get; set; } = "";

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string tax_id { get; set; } = "";

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string vat_number { get; set; } = "";

        /// <summary>
        /// allavo_id and phone share Order 8; DataContractSerializer then sorts them by name, so
        /// allavo_id comes first. A value of 0 is omitted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=8, EmitDefaultValue=false)]
        public int allavo_id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string phone { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string email { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string mobile { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string url_web { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string url_logo { get; set; }

        /// <summary>
        /// Having no Order, currency is serialized before all ordered members.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string currency { get; set; }

        /// <summary>
        /// EmitDefaultValue=false leaves meta out of the output when it is null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=99, EmitDefaultValue=false)]
        public TableMetadata meta { get; set;  } = new TableMetadata();

        [System.Runtime.Serialization.OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            this.id_customer = -1;
            this.meta = new TableMetadata();
        }

        /// <summary>
        /// A non-numeric or overflowing id leaves id_customer unchanged.
        /// </summary>
        public void PutMissingId(string id) {
            try {
                this.id_customer = int.Parse(id);
            }
            catch (System.Exception ) {
                return;
            }
        }

        /// <summary>
        /// Copies the customer with id_customer reset to 0 and price_date_field set to "I". The
        /// address is cloned separately, so editing the copy's address leaves the original's
        /// intact. A null address, as after deserializing a payload without one, becomes an empty
        /// CustomerAddress.
        /// </summary>
        public object Clone() {
            var cln = (Customer)this.MemberwiseClone();
            cln.id_customer = 0;
            cln.price_date_field = "I";

            if (this.address != null) {
                cln.address = (CustomerAddress)this.address.Clone();
            }
            else {
                cln.address = new CustomerAddress();
            }

            return cln;
        }
    }

    /// <summary>
    /// Document header plus its item rows. The base class's own callback handles meta.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="document", Namespace="")]
    public class Document : DocumentHeader {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<DocumentItem> document_items { get; set; } = new System.Collections.Generic.List<DocumentItem>();

        /// <summary>
        /// Gives a deserialized document an empty item list before members are read; items in the
        /// payload then replace it.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            this.document_items = new System.Collections.Generic.List<DocumentItem>();
        }

        /// <summary>
        /// Uses id as given, without parsing, for the header and for every item's document_number.
        /// </summary>
        public void PutMissingId(string id) {
            this.document_number = id;
            foreach (var item in this.document_items) {
                item.document_number = id;
            }
        }
    }

    /// <summary>
    /// Lists of allowed batch types and directions. Without a callback, a deserialized instance
    /// keeps null lists when the payload lacks them.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="doc_batch_settings", Namespace="")]
    public class DocBatchSettings {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public StringList allowed_types { get; set; } = new StringList();

        [System.Runtime.Serialization.DataMemberAttribute()]
        public StringList allowed_directions { get; set; } = new StringList();
    }

    /// <summary>
    /// Base data of a Document. cid and user_this_acquired are not serialized.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="document_header", Namespace="")]
    public class DocumentHeader {

        /// <summary>
        /// Not serialized; holds the cid locally.
        /// </summary>
        public int cid { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string document_number { get; set; } = "";

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string description { get; set; } = "";

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public DocBatchSettings batch_settings { get; set; } = new DocBatchSettings();

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<double> expiration_limit { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string expiration_limit_date { get; set; } = "";

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int state { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int id_warehouse { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string created_date { get; set; } = "";

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string requested_delivery_date { get; set; } = "";

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<int> lock_mode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string user_last_acquired { get; set; }

        /// <summary>
        /// Not serialized, unlike user_last_acquired above.
        /// </summary>
        public string user_this_acquired { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<int> preset_id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=99)]
        public TableMetadata meta { get; set;  } = new TableMetadata();

        [System.Runtime.Serialization.OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            this.meta = new TableMetadata();
        }

    }

    /// <summary>
    /// One ordered line of a document. cid, subitems_count, direction_sign and isValid are not
    /// serialized.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="document_item", Namespace="")]
    public class DocumentItem : System.ICloneable {
        public int cid { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string document_number { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int id_document_item { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string product_code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string lot { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public decimal amount_ordered { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public decimal amount_delivered { get; set; }

        /// <summary>
        /// A value of 0 is omitted from the output.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public decimal amount_remaining { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public StringList wplace { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string direction { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string product_name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public int item_number { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string date_exp { get; set; } = "";

        /// <summary>
        /// Shallow copy: the clone shares the wplace list and meta with the original.
        /// </summary>
        public object Clone() {
            return this.MemberwiseClone();
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=99)]
        public TableMetadata meta { get; set;  } = new TableMetadata();

        /// <summary>
        /// A deserialized item gets id_document_item -1 unless the payload sets it, plus a fresh
        /// meta.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            this.meta = new TableMetadata();
            this.id_document_item = -1;
        }

        /// <summary>
        /// Starts at 1 only when built by code; the callback above leaves it alone, so deserialized
        /// items hold 0 here.
        /// </summary>
        public int subitems_count { get; set; } = 1;

        public int direction_sign { get; set; }

        public bool isValid { get; set; }
    }

    /// <summary>
    /// Status change of a document, from old_state to new_state. There is no callback, so meta is
    /// null after deserializing a payload without it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="document_status_history_item", Namespace="")]
    public class DocumentStatusHistoryItem {

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long history_id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string document_number { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int old_state { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int new_state { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool row_invalidated { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=99)]
        public TableMetadata meta { get; set;  } = new TableMetadata();
    }
}
