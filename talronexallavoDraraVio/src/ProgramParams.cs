/*
 * Holds the shared settings in static fields and supplies the two checks that gate an action:
 * credential presence, with a login prompt as fallback, and whether a start date was given. Values
 * are written by LoadDefaultParams and then by Program.parseArguments, and they are read by
 * MoneyS3 and Utility when building requests.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using TSBaliky;

namespace talronex.allavo.DraraVio
{
    /// <summary>
    /// Process-wide settings, filled first from the "allavo" config section and then from the
    /// command line.
    /// </summary>
    static class ProgramParams
    {
        public static readonly log4net.ILog _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        internal static bool showMainForm = true;
        internal static string erp_id = "";
        /// <summary>
        /// -1 means unset or unparsable; Main refuses to continue with it.
        /// </summary>
        internal static int warehouse_Id = -1;

        //either  TS-Token, TS-Apikey, TS-Login-Username AND TS-Login-Password
        internal static string usr = null;
        internal static string pwd = null;
        internal static string apikey = null;

        internal static string apiurl = "https://api.stockhouse.example";
        internal static string inputFile = null;
        internal static string outputFile = null;
        /// <summary>
        /// Set by Utility.TestLogin after a successful login, and sent first by
        /// MoneyS3.addCredentialsToHeader.
        /// </summary>
        internal static string apiToken = null;

        /// <summary>
        /// dateFrom and dtFrom are kept in step: both are set together by the setters and both are
        /// cleared together.
        /// </summary>
        private static string dateFrom = null;
        private static DateTime dtFrom = DateTime.MinValue;

        public static string DateFrom { get => dateFrom;  }

        /// <summary>
        /// Either a non-empty API key or both a non-empty user and a non-empty password count. A
        /// stored token alone does not.
        /// </summary>
        private static bool ValidCredentials()
        {
            return ((apikey != null && apikey.Length > 0) || (usr != null && pwd != null && usr.Length > 0 && pwd.Length > 0));
        }

        /// <summary>
        /// Shows a credential prompt through UserHelper and writes the entered user and password
        /// straight into usr and pwd. It then verifies them with Utility.TestLogin, which also
        /// stores the resulting token.
        /// </summary>
        public static bool PromptForCredentials(Control parent = null)
        {
            UserHelper.CREDUI_INFO info;
            info = new UserHelper.CREDUI_INFO();

            info.pszCaptionText = "ALLAVO.house - prihlasovací formulár";
            info.pszMessageText = "Prosím prihláste sa:";

            UserHelper.CREDUI_FLAGS flags = UserHelper.CREDUI_FLAGS.INCORRECT_PASSWORD | UserHelper.CREDUI_FLAGS.DO_NOT_PERSIST | UserHelper.CREDUI_FLAGS.ALWAYS_SHOW_UI | UserHelper.CREDUI_FLAGS.GENERIC_CREDENTIALS;
            string name = null;
            bool stored = false;
            UserHelper.PromptForCredentials(parent, ref info,
                                               "ALLAVO.house", 0, out name, out usr, out pwd,
                                               ref stored, flags);

            return Utility.TestLogin();
        }

        /// <summary>
        /// The prompt runs only when config and switches gave no usable key or login, and it runs
        /// whatever the value of showMainForm.
        /// </summary>
        internal static bool TestCredentials()
        {
            if (!ValidCredentials() && !PromptForCredentials())
            {
                Program.SetLastErr("Invalid credentials.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parsing follows the current culture through DateTime.TryParse. On success the caller's
        /// original string, not a normalised form, is kept for requests.
        /// </summary>
        internal static void SetDateFrom(string val)
        {
            if (DateTime.TryParse(val, out dtFrom))
            {
                dateFrom = val;
            }
            else
            {
                dateFrom = null;
                dtFrom = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Returns false only when the allavo section is absent. Unknown keys are ignored, and
        /// values are taken as they are, empty strings included.
        /// </summary>
        internal static bool LoadDefaultParams()
        {
            System.Collections.Specialized.NameValueCollection s = ConfigurationManager.GetSection("allavo") as System.Collections.Specialized.NameValueCollection;
            if (s == null)
            {
                return false;
            }
            foreach (string k in s.AllKeys)
            {
                switch (k.ToLower())
                {
                    case "apikey":
                        apikey = s[k];
                        break;

                    case "apiurl":
                        apiurl = s[k];
                        break;

                    case "pwd":
                        pwd = s[k];
                        break;

                    case "usr":
                        usr = s[k];
                        break;

                    case "warehouseid":
                        if (!int.TryParse(s[k], out warehouse_Id))
                        {
                            warehouse_Id = -1;
                        }
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Both parts must be set. SetDateFrom(DateTime) with DateTime.MinValue therefore still
        /// counts as unset.
        /// </summary>
        internal static bool IsDateSet()
        {
            return (DateFrom != null && dtFrom != DateTime.MinValue);
        }

        internal static DateTime GetDateTimeFrom()
        {
            return dtFrom;
        }

        /// <summary>
        /// The string form comes from DateTime.ToString in the current culture.
        /// </summary>
        internal static void SetDateFrom(DateTime value)
        {
            dtFrom = value;
            dateFrom = dtFrom.ToString();
        }

        internal static void ClearDateFrom()
        {
            dateFrom = null;
            dtFrom = DateTime.MinValue;
           
        }
    }
}
