/*
 * Defines the data-contract shapes the API sends and receives: dashboard overview rows,
 * physical-management records and their sync and stocktaking payloads, price and product-group
 * types, journal records and query filters, login request and response, and product packaging.
 * Each class is a property bag for the data-contract serializers in System.Runtime.Serialization,
 * where only members marked DataMember reach the payload and Order fixes their position. Many
 * record types pair an unserialized cid with a meta object that the constructor creates and that
 * is written last at Order 99. Composite payloads nest the records: PMsync holds lists of centers,
 * location items, groups and statuses, and each PMlocationItem pairs a location with an optional
 * building and room. These serializers build objects without running constructors or property
 * initializers, so constructor defaults apply only to objects made in code, while
 * RequestOfPricelist sets a default for reading through an OnDeserializing hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;

namespace TorroDex.Objects
{
    #region Overview
    /// <summary>
    /// Holds one year, month and direction string, with a long count and a decimal weight;
    /// weight_unit travels beside the weight because the number itself carries no unit.
    /// </summary>
    [DataContract(Name = "overview_monthly_movement", Namespace = "")]
    public class OverviewMonthlyMovement
    {
        [DataMember(Order = 0)]
        public int year { get; set; }
        [DataMember(Order = 1)]
        public int month { get; set; }
        [DataMember(Order = 2)]
        public string direction { get; set; }
        [DataMember(Order=3)]
        public long count { get; set; }
        [DataMember(Order = 4)]
        public decimal weight { get; set; }
        [DataMember(Order = 5)]
        public string weight_unit { get; set; }
    }

    /// <summary>
    /// Pairs an integer category code with a count; the code is passed through as-is, with no
    /// lookup in this class.
    /// </summary>
    [DataContract(Name = "overview_product_category", Namespace = "")]
    public class OverviewProductCategory
    {
        [DataMember(Order = 0)]
        public int category { get; set; }
        [DataMember(Order = 1)]
        public long count { get; set; }
    }

    [DataContract(Name = "non_wh_overview_ordered_delivered", Namespace = "")]
    public class NonWhOverviewOrderedDelivered
    {
        /// <summary>
        /// date is a string sent alongside separate year, month and day integers; nothing here
        /// derives one from the other, so whoever fills the row must keep both forms consistent.
        /// </summary>
        [DataMember(Order = 0)]
        public string date { get; set; }
        [DataMember(Order = 1)]
        public int year { get; set; }
        [DataMember(Order = 2)]
        public int month { get; set; }
        [DataMember(Order = 3)]
        public int day { get; set; }
        [DataMember(Order = 4)]
        public long ordered { get; set; }
        [DataMember(Order = 5)]
        public long delivered { get; set; }
    }

    [DataContract(Name = "overview_wh_status", Namespace = "")]
    public class OverviewWhStatus
    {
        [DataMember(Order = 0)]
        public int id_warehouse { get; set; }
        /// <summary>
        /// warehouse_name is declared before count but has Order 2 while count has Order 1, so
        /// output reads id_warehouse, count, warehouse_name; declaration order plays no part.
        /// </summary>
        [DataMember(Order = 2)]
        public string warehouse_name { get; set; }
        [DataMember(Order = 1)]
        public long count { get; set; }
    }
    #endregion

    #region API

    #region Physical Management

    /// <summary>
    /// Physical Management Building
    /// </summary>
    [DataContract(Name = "pm_building", Namespace = "")]
    public class PMbuilding
    {
        /// <summary>
        /// cid has no DataMember, and DataContract members are opt-in, so it is never read from or
        /// written to a payload and lives only on the in-memory object.
        /// </summary>
        public int cid { get; set; }
        [DataMember(Order = 1)]
        public string location_key { get; set; }
        [DataMember(Order = 2)]
        public string building_key { get; set; }
        [DataMember(Order = 3)]
        public string building_name { get; set; }
        /// <summary>
        /// Validity bounds are plain strings; this type does no date parsing or range check.
        /// </summary>
        [DataMember(Order=4)]
        public string valid_from { get; set; }
        [DataMember(Order = 5)]
        public string valid_to { get; set; }        
        /// <summary>
        /// EmitDefaultValue = false drops a null meta from the output entirely instead of writing
        /// it as null.
        /// </summary>
        [DataMember(Order = 99, EmitDefaultValue = false)]
        public TableMetadata meta { get; set; }

        /// <summary>
        /// Gives objects built in code a ready meta. A deserialized PMbuilding skips this
        /// constructor, so its meta is null unless the payload carried one.
        /// </summary>
        public PMbuilding()
        {
            meta = new TableMetadata();
        }

        /// <summary>
        /// Assigns building_key whether or not one is already set. The parameter shadows the
        /// property, hence the this qualifier.
        /// </summary>
        public void PutMissingId(string building_key)
        {
            this.building_key = building_key;
        }
    }

    /// <summary>
    /// Physical Management Center
    /// </summary>
    [DataContract(Name = "pm_center", Namespace = "")]
    public class PMcenter
    {
        public int cid { get; set; }
        [DataMember(Order = 1)]
        public string center_key { get; set; }
        [DataMember(Order = 2)]
        public string center_name { get; set; }
        [DataMember(Order = 3)]
        public string valid_from { get; set; }
        [DataMember(Order = 4)]
        public string valid_to { get; set; }

        /// <summary>
        /// Unlike PMbuilding, this meta lacks EmitDefaultValue = false, so a null meta is written
        /// as an explicit null rather than omitted.
        /// </summary>
        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; }

        public PMcenter()
        {
            meta = new TableMetadata();
        }

        /// <summary>
        /// Replaces center_key with the argument regardless of its current value.
        /// </summary>
        public void PutMissingId(string key)
        {
            this.center_key = key;
        }
    }

    /// <summary>
    /// Physical Management Group
    /// </summary>
    [DataContract(Name = "pm_group", Namespace = "")]
        public class PMgroup
    {
        public int cid { get; set; }
        [DataMember(Order = 1)]
        public string group_key { get; set; }
        [DataMember(Order = 2)]
        public string group_name { get; set; }

        /// <summary>
        /// A null meta is written out as null here, as on PMcenter.
        /// </summary>
        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; }

        public PMgroup()
        {
            meta = new TableMetadata();
        }

        public void PutMissingId(string key)
        {
            this.group_key = key;
        }
    }

    /// <summary>
    /// Physical Management Location
    /// </summary>
    [DataContract(Name = "pm_location", Namespace = "")]
        public class PMlocation
    {
        public int cid { get; set; }
        [DataMember(Order = 1)]
        public string location_key { get; set; }
        [DataMember(Order = 2)]
        public string location_name { get; set; }
        [DataMember(Order = 3)]
        public string valid_from { get; set; }
        [DataMember(Order = 4)]
        public string valid_to { get; set; }

        /// <summary>
        /// A null meta is omitted, as on PMbuilding and PMroom.
        /// </summary>
        [DataMember(Order = 99, EmitDefaultValue = false)]
        public TableMetadata meta { get; set; }

        public PMlocation() 
        {
            meta = new TableMetadata();
        }

        public void PutMissingId(string location_key)
        {
            this.location_key = location_key;
        }
    }

    /// <summary>
    /// Physical Management Item By Status
    /// </summary>
    [DataContract(Name = "pm_item_by_status", Namespace = "")]
    public class PMitemByStatus
    {
        /// <summary>
        /// status_key and status_name share Order 1, and ties are broken alphabetically, so
        /// status_key is written first, then status_name, then count.
        /// </summary>
        [DataMember(Order=1)]
        public string status_key {get;set;}
        [DataMember(Order=1)]
        public string status_name {get;set;}
        [DataMember(Order=2)]
        public int count {get;set;}
    };

    /// <summary>
    /// Physical Management Item By Group
    /// </summary>
    [DataContract(Name = "pm_item_by_group", Namespace = "")]
    public class PMitemByGroup
    {
        /// <summary>
        /// Output follows Order, not declaration: group_key (1), count (2), group_name (3).
        /// </summary>
        [DataMember(Order=1)]
        public string group_key {get;set;}
        [DataMember(Order=3)]
        public string group_name {get;set;}
        [DataMember(Order=2)]
        public int count {get;set;}
    };

    [DataContract(Name = "pm_item_by_type", Namespace = "")]
    public class PMitemByType
    {
        [DataMember(Order=1)]
        public string item_type {get;set;}
        [DataMember(Order=2)]
        public int count {get;set;}
    };

    /// <summary>
    /// count is an int here, while OverviewMonthlyMovement uses a long.
    /// </summary>
    [DataContract(Name = "pm_monthly_items", Namespace = "")]
    public class PMmonthlyItems
    {
        [DataMember(Order=1)]
        public int year {get;set;}
        [DataMember(Order=2)]
        public int month {get;set;}
        [DataMember(Order=3)]
        public int count {get;set;}
    };

    [DataContract(Name = "pm_room", Namespace = "")]
        public class PMroom
    {
        /// <summary>
        /// A room row repeats location_key and building_key beside its own room_key. This class
        /// does not check them against any existing location or building.
        /// </summary>
        public int cid { get; set; }
        [DataMember(Order = 1)]
        public string location_key { get; set; }
        [DataMember(Order = 2)]
        public string building_key { get; set; }
        [DataMember(Order = 3)]
        public string room_key { get; set; }
        [DataMember(Order = 4)]
        public string room_name { get; set; }
        [DataMember(Order=5)]
        public string valid_from { get; set; }
        [DataMember(Order = 6)]
        public string valid_to { get; set; }
        [DataMember(Order = 99, EmitDefaultValue = false)]
        public TableMetadata meta { get; set; }

        public PMroom() 
        {
            meta = new TableMetadata();
        }

        public void PutMissingId(string room_key)
        {
            this.room_key = room_key;
        }
    }

    [DataContract(Name = "pm_item", Namespace = "")]
        public class PMitem
    {
        /// <summary>
        /// An item points to its center, location, building, room, status and group only through
        /// string keys and holds no nested objects, unlike PMstocktaking, which nests its location.
        /// </summary>
        public int cid { get; set; }
        [DataMember(Order = 1)]
        public string item_key { get; set; }
        [DataMember(Order = 2)]
        public string item_name { get; set; }
        [DataMember(Order = 3)]
        public string center_key { get; set; }
        [DataMember(Order = 4)]
        public string owner_name { get; set; }
        [DataMember(Order = 5)]
        public string location_key { get; set; }
        [DataMember(Order = 6)]
        public string building_key { get; set; }
        [DataMember(Order = 7)]
        public string room_key { get; set; }
        [DataMember(Order = 8)]
        public string serial_number { get; set; }
        [DataMember(Order = 9)]
        public string item_type { get; set; }
        [DataMember(Order = 10)]
        public string status_key { get; set; }
        [DataMember(Order = 11)]
        public string group_key { get; set; }
        [DataMember(Order = 12)]
        public string date_obtained { get; set; }
        [DataMember(Order=13)]
        public string valid_from { get; set; }
        [DataMember(Order = 14)]
        public string valid_to { get; set; }
        [DataMember(Order = 15)]
        public string date_last { get; set; }
        /// <summary>
        /// A null meta is written as null, since EmitDefaultValue is left at its default.
        /// </summary>
        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; }

        public PMitem()
        {
            meta = new TableMetadata();
        }

        /// <summary>
        /// Overwrites item_key with the given key unconditionally.
        /// </summary>
        public void PutMissingId(string key)
        {
            this.item_key = key;
        }
    }

    [DataContract(Name = "pm_status", Namespace = "")]
        public class PMstatus
    {
        public int cid { get; set; }
        [DataMember(Order = 1)]
        public string status_key { get; set; }
        [DataMember(Order = 2)]
        public string status_name { get; set; }

        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; }

        public PMstatus() 
        {
            meta = new TableMetadata();
        }

        public void PutMissingId(string key)
        {
            this.status_key = key;
        }
    }

    /// <summary>
    /// Usigned ONLY from APP 
    /// </summary>
    [DataContract(Name = "pm_stocktaking_filter", Namespace = "")]
        public class PMstocktakingFilter
    {
        /// <summary>
        /// A single date string; the contract enforces no format.
        /// </summary>
        [DataMember(Order = 1)]
        public string date { get; set; }
    }

    /// <summary>
    /// Usigned ONLY from APP 
    /// </summary>
    [DataContract(Name = "pm_stocktaking_location", Namespace = "")]
        public class PMstocktakingLocation
    {
        /// <summary>
        /// These members are named with _id where PMroom and PMbuilding use _key. The serializer
        /// matches by member name, so payloads must use exactly these names.
        /// </summary>
        [DataMember(Order = 1)]
        public string location_id { get; set; }
        [DataMember(Order = 2)]
        public string building_id { get; set; }
        [DataMember(Order = 3)]
        public string room_id { get; set; }
    }

    [DataContract(Name = "pm_stocktaking", Namespace = "")]
        public class PMstocktaking
    {
        public int cid { get; set; }
        [DataMember(Order = 1)]
        public string item_id { get; set; }
        [DataMember(Order = 2)]
        public string name { get; set; }
        [DataMember(Order = 3)]
        public string center_id { get; set; }
        [DataMember(Order = 4)]
        public string date_obtained { get; set; }
        [DataMember(Order = 5)]
        public string owner { get; set; }
        /// <summary>
        /// Non-nullable, so a payload without amount deserializes to 0.
        /// </summary>
        [DataMember(Order = 6)]
        public int amount { get; set; }
        /// <summary>
        /// Nested object that stays null when absent from the payload; reading its members without
        /// a null check would throw.
        /// </summary>
        [DataMember(Order = 7)]
        public PMstocktakingLocation location { get; set; }
        [DataMember(Order = 8)]
        public string serial_number { get; set; }
        [DataMember(Order = 9)]
        public string type { get; set; }
        [DataMember(Order = 10)]
        public string group_id { get; set; }
        [DataMember(Order = 11)]
        public string status_id { get; set; }
        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; }

        /// <summary>
        /// Creates meta for objects made in code only; deserialization bypasses it, as for
        /// PMbuilding.
        /// </summary>
        public PMstocktaking()
        {
            meta = new TableMetadata();
        }
    }

    /// <summary>
    /// Physical Management Location Item
    /// </summary>
    [DataContract(Name = "pm_location_item", Namespace = "")]
    public class PMlocationItem
    {
        /// <summary>
        /// location is always emitted, as null if unset, while building and room are dropped when
        /// null. A location-only entry therefore serializes with just the location member.
        /// </summary>
        [DataMember(Order = 1)]
        public PMlocation location { get; set; }
        [DataMember(Order = 2, EmitDefaultValue = false)]
        public PMbuilding building { get; set; }
        [DataMember(Order = 3, EmitDefaultValue = false)]
        public PMroom room { get; set; }
    }

    /// <summary>
    /// Sync Pohled 
    /// </summary>
    [DataContract(Name = "pm_sync", Namespace = "")]
    public class PMsync
    {
        [DataMember(Order=1)]
        public List<PMcenter> centers {get;set;}

        [DataMember(Order = 2)]
        public List<PMlocationItem> locations {get;set;}

        [DataMember(Order=3)]
        public List<PMgroup> groups { get; set; }

        [DataMember(Order=4)]
        public List<PMstatus> states { get; set; }

        /// <summary>
        /// Starting with empty lists lets callers Add without null checks and makes an unfilled
        /// list serialize as an empty array. Deserialization does not run this constructor, so a
        /// list missing from the payload stays null.
        /// </summary>
        public PMsync()
        {
            centers = new List<PMcenter>();
            locations = new List<PMlocationItem>();
            groups = new List<PMgroup>();
            states = new List<PMstatus>();
        }
    }

    /// <summary>
    /// Rozdil mezi serverem a mobilem je v nazvech co se tady posila na server a co je pak na serveru
    /// </summary>
    [DataContract(Name = "pm_where", Namespace = "")]
        public class PMwhere
    {
        /// <summary>
        /// Every criterion, including date_from and date_to, is a string; the contract does no
        /// parsing, so null and empty values pass unchanged to whatever builds the query.
        /// </summary>
        [DataMember(Order = 1)]
        public string item_key { get; set; }
        [DataMember(Order = 2)]
        public string location_key { get; set; }
        [DataMember(Order = 3)]
        public string building_key { get; set; }
        [DataMember(Order = 4)]
        public string room_key { get; set; }
        [DataMember(Order = 5)]
        public string item_type { get; set; }
        [DataMember(Order = 6)]
        public string center_key { get; set; }
        [DataMember(Order = 7)]
        public string status_key { get; set; }
        [DataMember(Order = 8)]
        public string group_key { get; set; }
        [DataMember(Order = 9)]
        public string date_from { get; set; }
        [DataMember(Order = 10)]
        public string date_to { get; set; }
        [DataMember(Order=11)]
        public string created_user { get; set; }
        [DataMember(Order=12)]
        public string owner { get; set; }
        [DataMember(Order=13)]
        public string serial_number { get; set; }
    }
    #endregion

    #region Price Classes
    [DataContract(Name = "price_overview", Namespace = "")]
    public class PriceOverview
    {
        /// <summary>
        /// Neither member has an Order, so they are written alphabetically: currency, then total.
        /// </summary>
        [DataMember]
        public string currency { get; set; }
        [DataMember]
        public decimal total { get; set; }

        public PriceOverview() { }
        /// <summary>
        /// sCurrency defaults to null, so new PriceOverview(12.5m) yields total 12.5 with no
        /// currency.
        /// </summary>
        public PriceOverview(decimal deTotal, string sCurrency = null)
        {
            total = deTotal;
            currency = sCurrency;
        }
    }

    [DataContract(Name = "product_group", Namespace = "")]
    public class ProductGroup
    {
        public int cid { get; set; }
        /// <summary>
        /// The three members without Order are written first and alphabetically, as group_key,
        /// group_level, group_name; meta follows at Order 99.
        /// </summary>
        [DataMember]
        public string group_key { get; set; }
        [DataMember]
        public string group_name { get; set; }
        [DataMember]
        public int group_level { get; set; }

        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; }

        public ProductGroup() 
        {
            meta = new TableMetadata();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so meta exists before the key and name
        /// are set.
        /// </summary>
        public ProductGroup(string sGroupKey, string sGroupName) : this()
        {
            group_key = sGroupKey;
            group_name = sGroupName;
        }

        public void PutMissingId(string key)
        {
            this.group_key = key;
        }
    }

    /// <summary>
    /// Contains a product's sell and buy prices.
    /// </summary>
    [DataContract(Name = "product_prices", Namespace = "")]
    public class ProductPrices
    {
        /// <summary>
        /// With no Order, buy is written before sell, alphabetically. Nothing here requires either
        /// to be set.
        /// </summary>
        [DataMember]
        public BasePriceObject sell { get; set; }
        [DataMember]
        public BasePriceObject buy { get; set; }
    }
    #endregion

    #region Journal

    [DataContract(Name = "request_of_journal", Namespace = "")]
    public class RequestOfJournal
    {
        /// <summary>
        /// Order values begin at 6 and skip numbers; only their relative order affects output.
        /// </summary>
        [DataMember(Order=6)]
        public string action {get;set;}

        [DataMember(Order = 7)]
        public string onobject { get; set; }

        [DataMember(Order = 8)]
        public string role {get;set;}

        [DataMember(Order = 9)]
        public string api_version {get;set;}

        /// <summary>
        /// device_id and search_query both use Order 19, so both come after created_user (18) and
        /// are sorted alphabetically, device_id first.
        /// </summary>
        [DataMember(Order = 19)]
        public string device_id { get; set; }

        [DataMember(Order=10)]
        public string result_http_code {get;set;}

        [DataMember(Order = 11)]
        public string result_error {get;set;}

        [DataMember(Order = 14)]
        public string result_error_where { get; set; }

        [DataMember(Order = 15)]
        public string created_time_from { get; set; }
        [DataMember(Order = 16)]
        public string created_time_to { get; set; }

        [DataMember(Order=18)]
        public string created_user { get; set; }

        [DataMember(Order = 19)]
        public string search_query { get; set; }

        /// <summary>
        /// start and count deserialize to 0 when absent; this class sets no other default.
        /// </summary>
        [DataMember(Order=20)]
        public int start { get; set; }
        [DataMember(Order=21)]
        public int count { get; set; }

        [DataMember(Order=22)]
        public string order_by { get; set; }
        /// <summary>
        /// Non-nullable, so a missing desc reads as false.
        /// </summary>
        [DataMember(Order=23)]
        public Boolean desc { get; set; }

        /// <summary>
        /// Not a DataMember, so it never comes from a payload; code must set it if it is needed.
        /// </summary>
        public string journal_range {get;set;}

        [DataMember(Order = 24)]
        public string app_version { get; set; }
        [DataMember(Order = 25)]
        public string request_id { get; set; }

        public RequestOfJournal()
        {
        }
    }

    [DataContract(Name = "request_of_order_list", Namespace = "")]
    public class RequestOfOrderList
    {
        /// <summary>
        /// Outside the contract like journal_range: never read from or written to the payload.
        /// </summary>
        public string created_user { get; set; }
        [DataMember(Order=1)]
        public string supplier_name { get; set; }
        [DataMember(Order=2)]
        public string created_date_from { get; set; }        
        [DataMember(Order=3)]
        public string created_date_to { get; set; }
        [DataMember(Order = 4)]
        public string requested_delivery_date_from { get; set; }
        [DataMember(Order = 5)]
        public string requested_delivery_date_to { get; set; }
        /// <summary>
        /// Nullable, so an absent status stays null and is distinguishable from status 0.
        /// </summary>
        [DataMember(Order=6)]
        public int? status { get; set; }
        [DataMember(Order = 7)]
        public string currency { get; set; }
        [DataMember(Order = 8)]
        public string client_name { get; set; }
    }    

    [DataContract(Name = "request_of_pricelist", Namespace = "")]
    public class RequestOfPricelist
    {
        [DataMember(Order=0)]
        public int allavo_id { get; set; }

        [DataMember(Order = 1)]
        public int id_customer { get; set; }

        [DataMember(Order = 2)]
        public string currency { get; set; }

        [DataMember(Order=3)]
        public string valid_date { get; set; }

        [DataMember(Order = 4)]
        public string item_price_strategy { get; set; }

        /// <summary>
        /// include_packaging is nullable and stays null when absent, whereas distinct_products is a
        /// plain Boolean that becomes false.
        /// </summary>
        [DataMember(Order = 5)]
        public Boolean? include_packaging { get; set; }

        [DataMember(Order=6)]
        public Boolean distinct_products { get; set; }
        
        /// <summary>
        /// Runs before member values are read. If the payload has no allavo_id, it ends up -1
        /// instead of the int default 0, and an explicit value still overwrites it.
        /// </summary>
        [OnDeserializing()]
        void OnDeserializing(StreamingContext c)
        {
            allavo_id = -1;
        }
    }
    
    /// <summary>
    /// Carries DataMember markings but, unlike the surrounding types, no DataContract attribute.
    /// cid is a public field here rather than a property.
    /// </summary>
    public class StocktakingJournal
    {
        public int cid;
        [DataMember(Order = 1)]
        public int journal_id { get; set; }

        [DataMember(Order = 6)]
        public string action { get; set; }

        [DataMember(Order = 8)]
        public string role { get; set; }

        [DataMember(Order = 10)]
        public string result_http_code { get; set; }

        [DataMember(Order = 11)]
        public string result_error { get; set; }

        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; }

        public StocktakingJournal()
        {
            meta = new TableMetadata();
        }
    }

    [DataContract(Name = "journal", Namespace = "")]
    public class Journal
    {
        /// <summary>
        /// A null allavo_id is omitted from the output, while 0 is still written, because the
        /// default of int? is null, not 0.
        /// </summary>
        [DataMember(Order = 0, EmitDefaultValue = false)]
        public int? allavo_id { get; set; }

        public int cid { get; set; }

        [DataMember(Order = 1)]
        public int journal_id {get;set;}

        [DataMember(Order = 2)]
        public string url {get;set;}

        [DataMember(Order=3)]
        public string server {get;set;}

        [DataMember(Order = 4)]
        public string client_ip {get;set;}

        [DataMember(Order = 5)]
        public string endpoint {get;set;}

        [DataMember(Order=6)]
        public string action {get;set;}

        [DataMember(Order = 7)]
        public string onobject { get; set; }

        [DataMember(Order = 8)]
        public string role {get;set;}
        
        [DataMember(Order = 9)]
        public string api_version {get;set;}

        [DataMember(Order=10)]
        public string result_http_code {get;set;}

        [DataMember(Order=11)]
        public string result_error {get;set;}

        [DataMember(Order=12)]
        public string extra {get;set;}

        [DataMember(Order = 13)]
        public string request_id { get; set; }

        [DataMember(Order = 14)]
        public string result_error_where { get; set; }

        [DataMember(Order = 15)]
        public string user_ip { get; set; }

        [DataMember(Order = 16)]
        public string id_new { get; set; }

        [DataMember(Order = 17)]
        public string id_stocktaking { get; set; }

        [DataMember(Order = 18)]
        public string app_version { get; set; }

        [DataMember(Order = 19)]
        public string device_id { get; set; }

        [DataMember(Order = 20)]
        public string language { get; set; }

        [DataMember(Order = 21)]
        public string os_version { get; set; }

        /// <summary>
        /// sql_query and username have no DataMember and never appear in serialized output.
        /// </summary>
        public List<string> sql_query { get; set; }
        public string username { get; set; }

        /// <summary>
        /// A null meta is written as null rather than omitted.
        /// </summary>
        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; }

        public Journal()
        {
            meta = new TableMetadata();
        }        
    }

    public class Log
    {
        public Log() { }
    }

    #endregion

    #region Login
    /// <summary>
    /// Login Class
    /// </summary>
    [DataContract(Name = "login", Namespace = "")]
    public class Login
    {
        /// <summary>
        /// The initializers give a Login built in code empty strings, but deserialization skips
        /// them, so a member missing from the payload is null, not empty.
        /// </summary>
        [DataMember(Order = 1)]
        public string app_version { get; set; } = "";

        [DataMember(Order = 2)]
        public string dev_id {get;set;} = "";

        [DataMember(Order = 3)]
        public string pwd { get; set; } = "";

        [DataMember(Order = 4)]
        public string usr { get; set; } = "";

        public Login() { }
    }

    /// <summary>
    /// Login Success Class
    /// </summary>
    [DataContract(Name = "login_success", Namespace = "")]
    public class LoginSuccess : User
    {
        /// <summary>
        /// Derives currency_symbol from the currency inherited from User through
        /// Currency.GetCurrencySymbol. Nothing in this class calls it, so the symbol keeps its old
        /// value until this runs after currency changes.
        /// </summary>
        public void UpdateCurrencySymbol()
        {
            this.currency_symbol = Currency.GetCurrencySymbol(this.currency);
        }

        /// <summary>
        /// Data members inherited from the base class are serialized before the derived class's own
        /// members, so token follows User's members whatever its Order.
        /// </summary>
        [DataMember(Order = 1)]
        public string token {get;set;} = "";
        /// <summary>
        /// Not a DataMember, so it is never included in the serialized login response.
        /// </summary>
        public string license_last_valid_date {get;set;} = "";
    }

    #endregion

    #region ProductPackaging

    [DataContract(Name = "product_packaging", Namespace = "")]
    public class ProductPackaging
    {
        /// <summary>
        /// Not serialized, so a packaging entry on the wire does not carry its product code.
        /// </summary>
        public string product_code { get; set; }

        [DataMember(Order = 0)]
        public string unit { get; set; }

        /// <summary>
        /// Decimal, so fractional base-unit amounts are kept exactly.
        /// </summary>
        [DataMember(Order = 1)]
        public decimal amount_base_units { get; set; }

        /// <summary>
        /// A null barcode is left out of the output, and IsRequired = false lets incoming payloads
        /// omit it without a serialization error.
        /// </summary>
        [DataMember(Order = 2, EmitDefaultValue = false, IsRequired = false)]
        public string barcode { get; set; }
    }

    #endregion

}
#endregion
