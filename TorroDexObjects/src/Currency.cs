using System;
using System.Globalization;

namespace TorroDex.Objects
{
    /// <summary>
    /// Currency symbols for ISO 4217 codes, from the framework's culture and region data.
    /// </summary>
    public class Currency
    {
        /// <summary>
        /// "EUR" gives "€", "CZK" gives "Kč". A code no region uses is returned as it is, and a
        /// null or empty code gives an empty string.
        /// </summary>
        public static string GetCurrencySymbol(string isoCode)
        {
            if (string.IsNullOrEmpty(isoCode))
                return "";

            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                try
                {
                    RegionInfo region = new RegionInfo(culture.Name);
                    if (string.Equals(region.ISOCurrencySymbol, isoCode, StringComparison.OrdinalIgnoreCase))
                        return region.CurrencySymbol;
                }
                catch (Exception) { }
            }

            return isoCode;
        }
    }
}
