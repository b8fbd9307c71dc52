/*
 * Holds shared constants: TS-* request header names, the default currency and language, price type
 * and movement direction codes, and enums for order, document, feature and notification states.
 * The helpers translate between these codes. GetCurrencyForLanguage derives a currency from a
 * language tag and falls back to EUR. GetSignForDirection and GetDirectionForSign map the
 * direction letters to the signs 1, 0 and -1 and back.
 */
using LibTSData;
using System;
using System.CodeDom;
using System.Globalization;
using static LibTSData.Data;

namespace TorroDex
{
    public class Constants
    {
        public enum OrderStatuses
        {
            /// <summary>
            /// The values are explicit and not consecutive, and none of them is 0, so a default
            /// OrderStatuses value matches no member.
            /// </summary>
            order_status_new = 10,
            order_status_completed = 90,
            order_status_deleted = 99
        }

	public const string DEFAULT_CURRENCY	= "EUR";	//< if we are unable to decide the customer 's currency, then use EUR
	public const string DEFAULT_LNG		= "en-US";	//< if there is not TS-Language header passed in request, then use english
	public const string DEFAULT_LNG_ISO2	= "en";		//< default language ISO decomposition


	static public string GetCurrencyForCountry(string country)
	{
		return null;
	}

	/// <summary>
	/// Resolves the tag through CultureInfo, its LCID and RegionInfo: "de-DE" gives "EUR" and
	/// "cs-CZ" gives "CZK". Any exception, for example on null, an unknown tag or a neutral tag
	/// such as "en" that names no region, is caught by the empty catch and leads to
	/// DEFAULT_CURRENCY.
	/// </summary>
	static public string GetCurrencyForLanguage(string fakeTSLanguageHeader)
	{
		try
		{
			return new RegionInfo(new CultureInfo(fakeTSLanguageHeader).LCID).ISOCurrencySymbol;
		} catch(Exception) {}

		return DEFAULT_CURRENCY;
	}

        public static int num_days_nonwh_overview = 30;
        /// <summary>
        /// Values are explicit, so non_wh_doc_closed is 0 and is the default value of this enum.
        /// </summary>
        public enum NonWhDocumentStates
        {
            non_wh_doc_closed = 0,
            non_wh_doc_new   = 1,  // if its state is new...
            non_wh_doc_processed = 2,  // after its processed
            non_wh_doc_sent = 3
        };

        /// <summary>
        /// The explicit values 0, 5 and 10 are not consecutive; None is the default.
        /// </summary>
        public enum NonWhDocumentLockMode
        {
            None = 0,
            Warning = 5,
            Strict = 10
	};


	/* hack header */
	public const string	ClientIpHeader		= "TS-ClientIP";
	public const string	TokenHeader		= "TS-Token";
	public const string	ApikeyHeader		= "TS-Apikey";
	public const string	LoginUserNameHeader	= "TS-Login-Username";
	public const string	LoginPasswordHeader	= "TS-Login-Password";
	public const string	LanguageHeader		= "TS-Language";
	public const string	DeviceIDHeader		= "TS-DeviceID";
	public const string	AppVersionHeader	= "TS-AppVersion"; //< obsolete
	public const string	OSVersionHeader		= "TS-OSVersion"; //< obsolete


	/* item_price.price_type */
	public const string PRICE_TYPE_ISSUE		= "I";
	public const string PRICE_TYPE_REQUESTED	= "R";
	public const string PRICE_STANDARD		= "S"; /* take price from Product */
	public const string PRICE_CONTRACT		= "C"; /* take price from ContractPriceList */
	public const string PRICE_DISCOUNT		= "D"; /* take price from DiscountPriceList */

	public const int SIGN_DIRECTION_IN = 1;
	public const int SIGN_DIRECTION_COLLECT = 0;
	public const int SIGN_DIRECTION_OUT = -1;


	public const string DIRECTION_IN		= "I";
	public const string DIRECTION_OUT		= "O";
	public const string DIRECTION_TRANSFER		= "T";

	public const string DIRECTION_STOCKTACKING	= "S";
	public const string DIRECTION_COLLECT_DATA	= "U";

	/// <summary>
	/// Maps "I" to 1, "O" to -1 and "U" to 0; any other input, including DIRECTION_TRANSFER,
	/// DIRECTION_STOCKTACKING and null, falls through to the default of 1.
	/// </summary>
	public static int GetSignForDirection(string direction)
	{
		switch(direction)
		{
			case DIRECTION_IN: return SIGN_DIRECTION_IN;
			case DIRECTION_OUT: return SIGN_DIRECTION_OUT;
			case DIRECTION_COLLECT_DATA: return SIGN_DIRECTION_COLLECT;
		}

		return SIGN_DIRECTION_IN; /* default */
	}

        /// <summary>
        /// A non-null direction is returned as given and the sign is ignored; only a null direction
        /// is derived from the sign, and any sign other than -1, 0 or 1 throws. Example:
        /// GetSignForDirection("T") gives 1, and GetDirectionForSign(1) then gives "I", so "T"
        /// survives only when it is passed in.
        /// </summary>
        public static string GetDirectionForSign(int direction_sign, string direction=null)
        {
            if (direction == null)
            {
                if (direction_sign == SIGN_DIRECTION_OUT)
                    return DIRECTION_OUT;
                else if (direction_sign == SIGN_DIRECTION_IN)
                    return DIRECTION_IN;
                else if (direction_sign == SIGN_DIRECTION_COLLECT)
                    return DIRECTION_COLLECT_DATA;
                else
                    throw new Exception("Invalid direction or direction sign");
            }
            else
                return direction;
        }



	public const string BATCH_TYPE_REGULAR		= "R";
	public const string BATCH_TYPE_VERIFICATION	= "V";




	public const string NomailHeader		= "TS-Nomail";

	public const int IdSelfCustomer			= 0; /* Customer 0 is self company */


        /*
         * possible features, indexed from zero, must be equal to that from sklad2 bin
         */
	public enum PossibleFeaturesApp
	{
	    stock = 0,
	    inout = 1,
	    documents = 2,
	    warehouse_status = 3,
	    warehouse_movements = 4,
	    product_create = 5,
	    product_edit = 6
	}

        /// <summary>
        /// Each value is fixed explicitly, from overview = 0 to pm_items = 16, so reordering the
        /// members does not change their numbers.
        /// </summary>
        public enum PossibleFeaturesWeb
        {
            overview = 0,
            products = 1,
            warehouse = 2,
            non_wh_docs = 3,
            stocks = 4,
            whdocuments = 5,
            goodmovements = 6,
            counting = 7,
            mobilreader = 8,
            b2b_client = 9,
            b2b_orders_in = 10,
            pm_centers = 11,
            pm_groups = 12,
            pm_statuses = 13,
            pm_batches = 14,
            pm_locations = 15,
            pm_items = 16
        }
    /* sublimit notification */
        public enum SublimitNotifications
        {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches none of these notifications.
        /// </summary>
        reached_zero=1,
        reached_nonzero=2,
        below_min_amount=3,
        above_min_amount=4,
        amount_decreased=5,
        amount_increased=6
        }



   //-------- used on customer/supplier --------
public const string	MinTimestamp	= "1970-01-01T00:00:00.000+0000"; /* ISO8601 time */
/// <summary>
/// Together with MinTimestamp it bounds a time range as ISO 8601 strings with a +0000 offset;
/// MinTimestamp is the Unix epoch.
/// </summary>
public const string	MaxTimestamp	= "2106-01-01T00:00:00.000+0000";

public const int max_requested_delivery_date_days = 30;


	/* rules
	 *   which prices to put on price list
	 * a)	conditions
	 * b)	if ambiguity, use the lowest price
	 */

	public enum PriceListStrategy
	{
		/// <summary>
		/// The only strategy, with value 0, so it is also the enum's default.
		/// </summary>
		cheapest
	};



}
}
