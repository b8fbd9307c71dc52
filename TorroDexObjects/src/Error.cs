/*
 * Builds a serializable validation error from a code, the locator of the offending field and
 * optional substitution strings. The message template comes from an ErrorHelper for the thread's
 * UI culture and is filled with the substitutions. Every constructor overload funnels into the
 * last one. That constructor also logs a diagnostic line, briefly switching the thread's UI
 * culture to fetch the same code's text in the invariant culture and in en-US.
 */
namespace TorroDex.Objects
{
	using System.Runtime.Serialization;
	using System.Collections.Generic; // List
	using System;
	using System.Linq;
	using System.Threading;
	using System.Globalization;

	[DataContract(Name = "error" , Namespace = "")]
	public class Error
	{
		/// <summary>
		/// The numbering is implicit: each member is one more than the one before it.
		/// </summary>
		public enum Code
		{
			/// <summary>
			/// Starting at 1 keeps zero free, so a default Code value matches no real error.
			/// </summary>
			ERR_BAD_MAIN_ID = 1,
			ERR_DECADIC_PLACES_MANY,
			ERR_DECIMAL_PLACES_MANY,
			ERR_DELETE_FAIL_NOT_FOUND,
			ERR_DUP_COMPANY_ID,
			ERR_DUP_PRODUCT_ID,
			ERR_DUP_USER_ID,
			ERR_DUP_WAREHOUSE_ID,
			ERR_ID_ZERO,
			ERR_INVALID_COMPANY_EXTRA_BOOL,
			ERR_INVALID_COMPANY_EXTRA_DECIMAL,
			ERR_INVALID_COMPANY_EXTRA_DOUBLE,
			ERR_INVALID_COMPANY_EXTRA_INT,
			ERR_INVALID_COMPANY_EXTRA_STRING,
			ERR_ITEM_LOT_CAN_NOT_BE,
			ERR_ITEM_LOT_MUST_BE,
			ERR_ITEM_NO_PACKAGING,
			ERR_MISSING_CORE_NODE,
			ERR_MISSING_KEY,
			ERR_MISSING_META_NOTE,
			ERR_MISSING_VALUE,
			ERR_NOT_MODIFIED_NOT_EXIST,
			ERR_ONE_OBJECT_NOT_FOUND,
			ERR_PRODUCT_CAN_NOT_UPDATE_LOTLEVEL_USED,
			ERR_PRODUCT_UNKNOWN_PACKFORM,
			ERR_RELATION_CID_CUSTOMER,
			ERR_RELATION_CID_PRODUCT,
			ERR_RELATION_CID_USER,
			ERR_RELATION_CID_WAREHOUSE,
			ERR_RELATION_WAREHOUSE_STOCKTAKING,
			ERR_TEST0,
			ERR_TIMESTAMP_INVALID,
			ERR_TOO_LONG,
			ERR_UPDATE_NONEXISTENT,
			ERR_VALIDATION_ERROR_IS,
			ERR_VALUE_EMPTY,
			ERR_VALUE_NEGATIVE,
			ERR_WAREHOUSE_STATUS_OVERFLOW,
			ERR_WAREHOUSE_STATUS_UNDERFLOW,
			/// <summary>
			/// TOTAL_ERRORS is an alias with value 39, the value of ERR_WAREHOUSE_STATUS_UNDERFLOW,
			/// counting from 1. Members after it continue from that value, so ERR_PASSWORD_EMPTY is
			/// 40, and every later code is greater than TOTAL_ERRORS.
			/// </summary>
			TOTAL_ERRORS = ERR_WAREHOUSE_STATUS_UNDERFLOW,

			ERR_PASSWORD_EMPTY,
			ERR_REGISTER_WAREHOUSE,
			ERR_REGISTER_USER,
			ERR_REGISTER_DUP_EMAIL,
			ERR_LOGIN_INCORRECT,
			ERR_USER_UPDATE_AUTH,
			ERR_AUTHADMIN_USER_MODIFY,
			ERR_AUTHADMIN_CID_VIEW,
			ERR_AUTHADMIN_CID_MODIFY,
			ERR_WAREHOUSE_DELETE_LAST,
			ERR_RELATION_PRODUCT_DELETE,
			ERR_RELATION_DELETE_USED_WAREHOUSE,
			ERR_BATCH_DATE_NONSTOCKTAKING,
			ERR_BATCH_UNKNOWN_PRODUCT_CODE,
			ERR_ITEM_DOE_MUST_BE,
			ERR_STOCKTAKING_CLOSED,
			ERR_STOCKTAKING_TRYAGAIN,
			ERR_STOCKTAKING_NOTFOUND,
			ERR_STOCKTAKING_WAREHOUSE_LOCK,
			ERR_STOCKTAKING_LATER_CLOSED,
			ERR_DOCUMENT_NO_OUTTAKE_BATCH,
			ERR_DOCUMENT_NO_INTAKE_BATCH,
			ERR_LOT_DOE_VIOLATION,
			ERR_LICENSE_WAREHOUSES,
			ERR_LICENSE_PRODUCTS,
			ERR_LICENSE_USERS,
			ERR_LICENSE_STOCKTAKINGS,
			ERR_LICENSE_WHDOC,
			ERR_REGISTER_WAREHOUSE_NONE,
			ERR_RELATION_DELETE_USED_STOCKTAKING,
			ERR_USER_ESCALATION,
			ERR_USER_UNKNOWN_ROLE,
			ERR_USER_UNKNOWN_LANGUAGE,
			ERR_LOGIN_BANNED,
			ERR_USER_ROLE_TOO_LONG,
			ERR_LICENSE_LOCK_PRODUCTS,
			ERR_LICENSE_LOCK_USERS,
			ERR_LICENSE_LOCK_WAREHOUSES,
			ERR_COMPANY_BANNED,
			ERR_REGISTER_NO_DATA_CONSENT,
			ERR_DUP_DOCUMENT_ID,
			ERR_BATCH_MISS_DOCUMENT_ID,
			ERR_PRODUCT_DUPLICIT_UNIT,
			ERR_DOCUMENT_MULTIPLE_ALLOWED_DIRECTIONS,
			ERR_DOCUMENT_MIXED_IO,
			ERR_DOCUMENT_NONEXIST_PRODUCT,
			ERR_WH_DOC_ITEM_UNMOVEABLE,
			ERR_DOCUMENT_INCORRECT_EXPIRATION_LIMIT_DATE,
			ERR_DOCUMENT_INCORRECT_CREATED_DATE,
			ERR_DOCUMENT_INCORRECT_REQUESTED_DELIV_DATE,
			ERR_PRODUCT_ACTIVE_ZERO_ONE,
			ERR_PRODUCT_UNIT_INCONSISTENT,
			ERR_RELATION_DOCUMENT_WAREHOUSE_CREATE,
			ERR_USER_MISSING_NEWSLETTER,
			ERR_AUTHADMIN_INVITATION,
			ERR_REGISTER_INVITE,
			ERR_REGISTER_INVITE_ALREADY,
			ERR_REGISTER_USER_DUP,
			ERR_CUSTOMER_EDITING_ZERO,
			ERR_CUSTOMER_PRICE_DATE_FIELD,
			ERR_USER_VIEW_AUTH,
			ERR_PRODUCT_PACKAGING_NONE,
			ERR_B2B_ORDER_BAD_OWNCID,
			ERR_B2B_ORDER_BAD_SUPPLIER_CID,
			ERR_B2B_PRICE_LIST_PRODUCT_UNKNOWN,
			ERR_B2B_PRICE_LIST_CURRENCY_UNKNOWN,
			ERR_B2B_PRICE_LIST_PRICETYPE_UNKNOWN,
			ERR_DOCUMENT_DUP_ITEM,
			ERR_DOCUMENT_ITEM_NO_LOT,
			ERR_B2B_PRICE_LIST_ITEM_DUPLICIT,
			ERR_RELATION_DELETE_USED_CUSTOMER,
			ERR_DOCUMENT_CANNOT_ACQUIRE,
			ERR_DOCUMENT_NOT_ACQUIRED,
			ERR_B2B_PRICE_LIST_CUSTOMER_UNKNOWN,
			ERR_VALUE_ZERO,
			ERR_BATCH_BANNED_DOCUMENT_TYPE,
			ERR_PRODUCT_WHITESPACE,
			ERR_INVITE_MUST_HAVE_ID_CUSTOMER,
			ERR_INVITE_CANNOT_HAVE_ID_CUSTOMER,
			ERR_DOCUMENT_UNKNOWN_ALLOWED_TYPE,
			ERR_B2B_ORDER_BAD_CREATED_DATE,
			ERR_B2B_ORDER_BAD_REQ_DELIV_DATE,
			ERR_B2B_ORDER_PAST_REQ_DELIV_DATE,
			ERR_B2B_ORDER_FUTURE_REQ_DELIV_DATE,
			ERR_B2B_ORDER_DATE_NULL,
			ERR_CUSTOMER_PHONE_NUMBER,
			ERR_CUSTOMER_BAD_TAXNUM,
			ERR_CUSTOMER_BAD_REGNUM,
			ERR_CUSTOMER_BAD_VATNUM,
			ERR_WH_DOC_ITEM_DEL_UNDERFLOW,
			ERR_WH_DOC_ITEM_DEL_OVERFLOW,
			ERR_BATCH_TRANSFER_SAMEWH,
			ERR_USER_ROLE_INCORRECT,
			ERR_DOCUMENT_EMPTY_ALLOWED_DIRECTIONS,
			ERR_DOCUMENT_ITEM_PRODUCT_NOT_EXIST,
			ERR_DOCUMENT_CANNOT_CLOSE,
			ERR_BATCH_ITEM_PRODUCT_NOT_EXIST,
			ERR_BATCH_ITEM_DOCUMENT_NOT_EXIST,
			ERR_APIKEY_FORTOTALADMIN,
			ERR_SUBLIMIT_AMOUNT_PRODUCT_NOT_EXIST,
			ERR_SUBLIMIT_AMOUNT_WAREHOUSE_NOT_EXIST,
			ERR_BATCH_ITEM_PRODUCTS_NOT_EXIST,
			ERR_DOCUMENT_ITEM_PRODUCTS_NOT_EXIST,
			ERR_REGISTER_FOUND_NO_INVITE,
			ERR_DOCUMENT_ITEM_NONZERO_ITEM_NUMBER,
			ERR_DOCUMENT_LOCKMODE_CANTCHANGE,
			ERR_PM_CENTER_VALID_FROM,
			ERR_PM_CENTER_VALID_TO,
			ERR_PM_LOCATION_VALID_FROM,
			ERR_PM_LOCATION_VALID_TO,
			ERR_PM_BUILDING_VALID_FROM,
			ERR_PM_BUILDING_VALID_TO,
			ERR_PM_ROOM_VALID_FROM,
			ERR_PM_ROOM_VALID_TO,
			ERR_PM_ITEM_VALID_FROM,
			ERR_PM_ITEM_VALID_TO,
			ERR_USER_VISIBLE_NUMBER_GLITCH,
			ERR_PM_CENTER_CREATE_DUP,
			ERR_PM_CENTER_DELETE_NOT_EXIST,
			ERR_PM_GROUP_DELETE_NOT_EXIST,
			ERR_PM_ITEM_DELETE_NOT_EXIST,
			ERR_PM_ITEM_CREATE_DUP,
			ERR_PM_ROOM_DELETE_NOT_EXIST,
			ERR_PM_ROOM_CREATE_DUP,
			ERR_PM_BUILDING_DELETE_NOT_EXIST,
			ERR_PM_BUILDING_CREATE_DUP,
			ERR_PM_LOCATION_DELETE_NOT_EXIST,
			ERR_PM_LOCATION_CREATE_DUP,
			ERR_PM_STATUS_DELETE_NOT_EXIST,
			ERR_PM_STATUS_CREATE_DUP,
			ERR_PM_GROUP_CREATE_DUP,
			ERR_PM_ITEM_NO_PM_CENTER,
			ERR_PM_ITEM_NO_PM_GROUP,
			ERR_PM_ITEM_NO_PM_STATUS,
			ERR_PM_ITEM_NO_PM_LOCATION,
			ERR_PM_ITEM_NO_PM_BUILDING,
			ERR_PM_ITEM_NO_PM_ROOM,
			ERR_PM_BUILDING_NO_PM_LOCATION,
			ERR_PM_ROOM_NO_PM_LOCATION,
			ERR_PM_ROOM_NO_PM_BUILDING,
			ERR_PM_BATCH_NO_PM_ITEM,
			ERR_PM_BATCH_NO_PM_STATUS,
			ERR_PM_CENTER_DELETE_USED,
			ERR_PM_GROUP_DELETE_USED,
			ERR_PM_STATUS_DELETE_USED,
			ERR_PM_LOCATION_DELETE_USED,
			ERR_PM_BUILDING_DELETE_USED,
			ERR_PM_ROOM_DELETE_USED,
			ERR_PM_ITEM_DELETE_USED,
			ERR_WAREHOUSE_EMAIL_INCORRECT,
			ERR_LICENSE_ZPL_TEMPLATES,
			ERR_WH_DOC_ITEM_UPDATE_FAILED,
			ERR_PRODUCT_GROUP_DELETE_NOT_EXIST,
			ERR_PRODUCT_GROUP_DELETE_USED,
			ERR_PRODUCT_GROUP_CREATE_DUP,
		}

		/// <summary>
		/// This holds the localized text after substitution, or the raw template if formatting
		/// threw.
		/// </summary>
		[DataMember(Order = 1)]
		public string error { get; set; }
		[DataMember(Order = 2)]
		public int id_error_number { get; set; }
		[DataMember(Order = 3)]
		public StringList invalid_field_locator { get; set; }

		/// <summary>
		/// Not serialized. It is the same list instance the caller passed in, so it reflects the
		/// in-place truncation done by the constructor.
		/// </summary>
		public List<string> strings_substitutions { get; set; }
		/// <summary>
		/// Not serialized. The caller keeps the typed code here, while the output carries only the
		/// text and the locator.
		/// </summary>
		public Code error_code { get; set; } // internal use

		/// <summary>
		/// A single field name is wrapped into a one-item locator list, and missing substitutions
		/// default to an empty list, so the main constructor always receives lists.
		/// </summary>
		public Error(ErrorHelper helper, Code err, string field, string in_method)
		: this(helper, err, new List<string>(){field}, in_method, new List<string>()) {
		}
		public Error(ErrorHelper helper, Code err, string field, string in_method, string substitution)
		: this(helper, err, new List<string>(){field}, in_method, new List<string>(){substitution}) {
		}
		public Error(ErrorHelper helper, Code err, string field, string in_method, List<string> substitutions)
		: this(helper, err, new List<string>(){field}, in_method, substitutions) {
		}
		/// <summary>
		/// Any multi-level field path is passed through as is. With no substitution, the template
		/// is used unformatted.
		/// </summary>
		public Error(ErrorHelper helper, Code err, List<string> fields, string in_method)
		: this(helper, err, fields, in_method, new List<string>()) {
		}
		public Error(ErrorHelper helper, Code err, List<string> fields, string in_method, string substitution)
		: this(helper, err, fields, in_method, new List<string>(){substitution}) {
		}
		/// <summary>
		/// Sets the code and the locator, resolves and formats the message, warns on an empty
		/// locator, then logs a line combining the invariant, en-US and current-culture texts.
		/// </summary>
		public Error(ErrorHelper helper, Code err, List<string> fields, string in_method, List<string> substitutions) {
			error_code = err;
			this.invalid_field_locator = StringList.From(fields);
			// The lookup uses the thread's current UI culture at this point, before any switching
			// below.
			error = helper.LookupLocalized(err);
			strings_substitutions = substitutions;
			if(substitutions.Any()) {
				for (int i = 0; i < substitutions.Count; i++) {
					// This cuts each substitution to at most 50 characters in place, changing the
					// caller's list. For example, an 80-character value keeps its first 50
					// characters, and a 12-character value is unchanged.
					substitutions[i] = substitutions[i].Substring(0, Math.Min(50, substitutions[i].Length));
				}
				// string.Format throws when the template refers to an index beyond the supplied
				// values. For example, {1} with only one substitution does that. The error is then
				// left as the unformatted template and only a log line is written.
				try {
					error = string.Format(error, substitutions.ToArray());
				} catch (Exception) {
					helper.LogError("EXCEPTION WHILE FORMATTING PARAMS");
				}
			}
			// A missing locator is logged, not rejected. ERR_UPDATE_NONEXISTENT is exempt from
			// this warning.
			if(fields == null || fields.Count ==0) {
				if(err != Code.ERR_UPDATE_NONEXISTENT) {
					helper.LogError("ERROR LIST CONTAINS NO LOCATORS");
				}
			}
			// The caller's UI culture is saved here so it can be put back after the two lookups
			// under other cultures.
			var culture = Thread.CurrentThread.CurrentUICulture;
			// new CultureInfo("") is the invariant culture; the text looked up under it goes into
			// the log as ID.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(""); // neutral culture
			var errCode = helper.LookupLocalized(err);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-us");
			var errString = helper.LookupLocalized(err);
			// The thread's UI culture is restored before the last lookup, so the constructor
			// leaves the culture as it found it, and errorString matches the culture of error.
			Thread.CurrentThread.CurrentUICulture = culture;
			var errorString = helper.LookupLocalized(err);
			helper.LogError(" MAKE VALIDATION ERROR in: " + in_method + " FIELD: " + string.Join(".", invalid_field_locator) + " ID:"+errCode +" VALUE: "+ errString + " ERROR: "+ errorString);
		}
	}
}
