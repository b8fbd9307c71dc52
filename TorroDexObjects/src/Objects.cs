/*
 * Defines data-contract types that carry API keys, authorization results, B2B price lists,
 * suppliers, orders and overview statistics. For classes marked with DataContract, the serializer
 * writes only the DataMember properties, in their Order, and meta always comes last at Order 99.
 * Members such as cid, key_hash and most of the Auth user details are never written or read by the
 * serializer. Auth collects one request's role, its authentication flags and the target resource,
 * and its helper methods turn the role into yes or no permission answers. Classes that own a
 * TableMetadata rebuild it in an OnDeserializing hook, and the two base meta classes give derived
 * objects a Clone.
 */
using LibTSData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using static LibTSData.Data;

namespace TorroDex.Objects
{
    [DataContract(Name = "api_key", Namespace = "")]
    public class ApiKey 
    {
        /// <summary>
        /// Not a DataMember, so cid and key_hash are neither written nor read by the serializer,
        /// unlike email and key.
        /// </summary>
        public int cid { get; set; }

        [DataMember(Order = 1)]
        public string email { get; set; }

        [DataMember(Order = 2)]
        public string key { get; set; }

        public string key_hash { get; set; }

        /// <summary>
        /// DataContractSerializer creates the object without running constructors or property
        /// initializers, so without this hook meta would be null whenever the incoming data has no
        /// meta element.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext c)
        {
            meta = new TableMetadata();
        }

        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; } = new TableMetadata();

    }


    /// <summary>
    /// A plain class without DataContract, used as the value type of Auth.roles_in_cids.
    /// </summary>
    public class UserRole
    {
        public int cid;
        public int id_customer { get; set; }
        public string role;
        public Auth.Roles integer_role; // one number %
    }


    /// <summary>
    /// Only the seven DataMember properties are serialized; error_code, http_override,
    /// current_user_parameter, wh_doc_active, username, roles_in_cids and Company are not.
    /// </summary>
    [DataContract(Name = "auth", Namespace = "")]
    public class Auth // verify endpoint
    {
        public Error.Code error_code;

        [DataMember]
        public Roles role { get; set; }

        [DataMember]
        public bool authorized { get; set; }

        [DataMember]
        public bool authenticated { get; set; }

        [DataMember]
        public int cid { get; set; }

        [DataMember]
        public string currency { get; set; }

        [DataMember]
        public string error_reason { get; set; }

        [DataMember]
        public Noun resource { get; set; }

        public int http_override { get; set; } // 0 means no override
        public object current_user_parameter { get; set; }
        public bool? wh_doc_active { get; set; }

        public string username { get; set; }

        /// <summary>
        /// Created together with the object, so callers can look up or add entries without a null
        /// check; each int key maps to one UserRole.
        /// </summary>
        public Dictionary<int, UserRole> roles_in_cids = new Dictionary<int, UserRole>();

        public Company Company { get; set; }
       
        public enum Noun
        {
            /// <summary>
            /// Values follow declaration order from NONE = 0 to ZPL_TEMPLATE = 51; a member
            /// inserted before ZPL_TEMPLATE would push it to 52 and clash with XENUM, so a new noun
            /// needs an explicit unused value.
            /// </summary>
            NONE,
            PRODUCT,
            WAREHOUSE_STATUS,
            BATCH,
            WAREHOUSE,
            USER,
            CUSTOMER,
            BATCH_ITEM,
            WHDOC,
            COMPANY,
            DOC_ITEM,
            STOCKTAKING,
            INVENTORY_MOVEMENTS,
            INVENTORY,
            STOCKTAKING_ITEM,
            REGISTER,
            LOGIN,
            JOURNAL,
            DOCUMENT,
            APIKEY,
            RECOVER,
            CHANGE,
            OVERVIEW,
            TOKEN,
            LOG,
            INVITATION,
            NONWHDOCITEM,
            B2B_PRICE_LIST_ITEM,
            B2B_SUPPLIER,
            B2B_ORDER,
            B2B_OUT_ORDER,
            B2B_IN_ORDER,
            B2B_OVERVIEW,
            DOCUMENT_STATUS_HISTORY,
            ENTERPRISE_OVERVIEW,
            LICENSE,
            THIRDPARTY_IDOKLAD,
	    SUBLIMIT_AMOUNT,
            THIRDPARTY_IDOKLAD_CONNECTION,
            PM_CENTER,
            PM_GROUP,
            PM_STATUS,
            PM_SYNC,
            PM_BATCH,
            PM_LOCATION,
            PM_BUILDING,
            PM_ROOM,
            PM_ITEM,
            PM_OVERVIEW,
            PM_BATCH_ITEM,
            PM_STOCKTAKING,
            ZPL_TEMPLATE,
            /// <summary>
            /// Pinned at 54, after MONEY_S3, so that it does not take XENUM's 52.
            /// </summary>
            PRODUCT_GROUP = 54,
            /// <summary>
            /// XENUM is pinned at 52, directly after ZPL_TEMPLATE at 51, and MONEY_S3 takes 53 from
            /// it implicitly.
            /// </summary>
            XENUM = 52,
            MONEY_S3
        }

        public enum Verb
        {
            CREATE,
            READ,
            UPDATE,
            DELETE
        }

        /// <summary>
        /// UNAUTHORIZED is 0, which makes it the value of Auth.role until something sets it;
        /// TOTALADMIN is 7.
        /// </summary>
        public enum Roles
        {
            UNAUTHORIZED,
            B2B,   // user could access b2b features in case pricelist is active.
            GUEST, // user cannot delete or create entites in whole included company, cannot write in non-owned tables //< NO ACCESS TO B2B features!
            NOOB,  // user can only access and manipulate with non warehouse documents, user cannot access mobile app and backend functions
            USER,  // user can access core information, can use core features. user have not posibility for electronic state change, only closing document by lock
            EXPERT, // user can use stocktaking, documents workflow
            ADMIN, // due to backward compatibility admin  - currently holds talronex  roles for functioning B2B connection
            TOTALADMIN // truly admin - can view users from another organisation, can show total amount of pieces in setup, has error status "NOT_FOUND" because error reason shows another company
        }


        public bool IsTotalSystemAdmin()
        {
            return this.role == Roles.TOTALADMIN;
        }

        /// <summary>
        /// These checks fall into two groups: TOTALADMIN only (delete warehouse, create or view
        /// users in another cid), and ADMIN or TOTALADMIN (view own company, change users, generate
        /// keys for others, affect invites); no other role passes any of them.
        /// </summary>
        public bool AdminThatCanViewOwnCompany()
        {
            return this.role == Roles.TOTALADMIN || this.role == Roles.ADMIN;
        }

        public bool AdminThatCanChangeUsers()
        {
            return this.role == Roles.TOTALADMIN || this.role == Roles.ADMIN;
        }

        public bool AdminThatCanGenerateKeysForOtherUsers()
        {
            return this.role == Roles.TOTALADMIN || this.role == Roles.ADMIN;
        }

        public bool AdminThatCanDeleteWarehouse()
        {
            return this.role == Roles.TOTALADMIN;
        }

        public bool AdminThatCanAffectInvites()
        {
            return this.role == Roles.TOTALADMIN || this.role == Roles.ADMIN;
        }

        public bool AdminThatCanCreateUserInAnotherCid()
        {
            return this.role == Roles.TOTALADMIN;
        }

        /// <summary>
        /// Both flags must be set, so a user who is authenticated but not authorized for the
        /// resource gets false.
        /// </summary>
        public bool Success()
        {
            return this.authorized && this.authenticated;
        }

        public bool AdminThatCanViewUserInAnotherCid()
        {
            return this.role == Roles.TOTALADMIN;
        }

        /// <summary>
        /// A null Company returns false without calling IsThirdPartyEnabled; otherwise tpe, which
        /// defaults to Any, is passed through unchanged.
        /// </summary>
        public bool IsThirdPartyActive(ThirdPartyEnum tpe = ThirdPartyEnum.Any)
        {
            return this.Company != null && this.Company.IsThirdPartyEnabled(tpe);
        }
    }

    /// <summary>
    /// Both StringMaps start empty, so callers can fill them at once; the two counts are separate
    /// members and nothing here derives them from the maps.
    /// </summary>
    [DataContract(Name = "available_products", Namespace = "")]
    public class AvailableProducts
    {
        [DataMember(Order = 0)]
        public StringMap avail_products { get; set; } = new StringMap();

        [DataMember(Order = 1)]
        public int avail_products_count { get; set; }

        [DataMember(Order = 2)]
        public StringMap missing_products { get; set; } = new StringMap();

        [DataMember(Order = 3)]
        public int missing_products_count { get; set; }
    }

    /// <summary>
    /// order_items has no initializer, so it stays null until it is set or deserialized.
    /// </summary>
    [DataContract(Name = "b2b_order", Namespace = "")]
    public class B2bOrder
    {
        [DataMember(Order = 1)]
        public OrderData order_data { get; set; }

        [DataMember(Order = 2)]
        public List<OrderItem> order_items { get; set; }
    }

    [DataContract(Name = "overview_monthly_orders", Namespace = "")]
    public class B2bOverviewMonthlyOrders
    {
        [DataMember(Order = 0)]
        public int year { get; set; }

        [DataMember(Order = 1)]
        public int month { get; set; }

        [DataMember(Order = 2)]
        public int count { get; set; }
    }

    [DataContract(Name = "overview_monthly_sum", Namespace = "")]
    public class B2bOverviewMonthlySum
    {
        [DataMember(Order = 0)]
        public int year { get; set; }

        [DataMember(Order = 1)]
        public int month { get; set; }

        [DataMember(Order = 2)]
        public decimal sum { get; set; }
    }

    [DataContract(Name = "overview_popular_product", Namespace = "")]
    public class B2bOverviewPopularProduct
    {
        [DataMember(Order = 0)]
        public long count { get; set; }

        [DataMember(Order = 1)]
        public string product_code { get; set; }

        [DataMember(Order = 2)]
        public int supplier_allavo_id { get; set; }

        [DataMember(Order = 3)]
        public string name_supplier { get; set; }

        [DataMember(Order = 4)]
        public string name_product { get; set; }
    }

    /// <summary>
    /// valid_from and valid_to are kept as strings, so no date parsing happens here; price_type
    /// holds one of the PRICE_* letters listed in Constants.
    /// </summary>
    [DataContract(Name = "item_price", Namespace = "")]
    public class ItemPrice
    {
        [DataMember(Order = 1)]
        public string currency { get; set; }

        [DataMember(Order = 2)]
        public string price_type { get; set; }

        [DataMember(Order = 3)]
        public decimal price_without_tax_base_unit { get; set; }

        [DataMember(Order = 4)]
        public string valid_from { get; set; }

        [DataMember(Order = 5)]
        public string valid_to { get; set; }
    }

    [DataContract(Name = "b2b_price_list_item", Namespace = "")]
    public class B2bPriceListItem
    {
        /// <summary>
        /// Unlike plid and id_customer, cid is not a DataMember and is not serialized.
        /// </summary>
        public int cid { get; set; }

        [DataMember(Order = 1)]
        public long plid { get; set; }                  //the ID of the item inside the pricelist

        [DataMember(Order = 2)]
        public int id_customer { get; set; }            //the supplier of the item inside the pricelist

        [DataMember(Order = 3)]
        public ItemPrice item_price { get; set; }

        [DataMember(Order = 4)]
        public Product product { get; set; }


        /// <summary>
        /// Same reason as in ApiKey: meta must not stay null after deserialization.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext c)
        {
            meta = new TableMetadata();
        }

        /// <summary>
        /// A non-numeric or out-of-range item_number is silently ignored and leaves plid as it was.
        /// </summary>
        public void PutMissingId(string item_number)
        {
            // Example: "1234" sets plid to 1234, while "12a", null or a number above long.MaxValue
            // makes long.Parse throw, and the empty catch keeps the old plid.
            try
            {
                this.plid = long.Parse(item_number);
            }
            catch (Exception){}
        }

        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; } = new TableMetadata();
    }

    [DataContract(Name = "b2b_supplier", Namespace = "")]
    public class B2bSupplier
    {
        [DataMember(Order = 1)]
        public Customer client { get; set; }

        [DataMember(Order = 2)]
        public Customer supplier { get; set; }

        [DataMember(Order = 3)]
        public List<String> currency_list { get; set; }

        [DataMember(Order = 4)]
        public int status { get; set; }
    }



    /// <summary>
    /// Both base classes use the data-contract name base_meta_object and hold a
    /// TableMetadataCanModify at Order 99.
    /// </summary>
    [DataContract(Name = "base_meta_object", Namespace = "")]
    public class BaseMetaCanModifyObject : ICloneable
    {
        [DataMember(Order = 99)]
        public TableMetadataCanModify meta { get; set; } = new TableMetadataCanModify();

        public object Clone()
        {
            // MemberwiseClone copies the runtime type and all its fields shallowly; giving the
            // copy its own cloned meta stops the copy and the original from sharing one metadata
            // object.
            BaseMetaCanModifyObject c = (BaseMetaCanModifyObject)MemberwiseClone();
            c.meta = (TableMetadataCanModify)this.meta.Clone();
            return c;
        }
    }

    [DataContract(Name = "base_meta_object", Namespace = "")]
    public class BaseMetaObject : ICloneable
    {
        [DataMember(Order = 99)]
        public TableMetadataCanModify meta { get; set; } = new TableMetadataCanModify();

        public object Clone()
        {
            // Shallow copy only: the result refers to the same meta instance as the original, so a
            // change to meta through one shows in the other.
            return this.MemberwiseClone();
        }
    }

}
