using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace TSBaliky
{
    /// <summary>
    /// Wrapper of the Windows credential dialog (credui.dll, CredUIPromptForCredentials).
    /// </summary>
    public static class UserHelper
    {
        private const int CREDUI_MAX_USERNAME_LENGTH = 513;
        private const int CREDUI_MAX_PASSWORD_LENGTH = 256;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CREDUI_INFO
        {
            public int cbSize;
            public IntPtr hwndParent;
            public string pszMessageText;
            public string pszCaptionText;
            public IntPtr hbmBanner;
        }

        [Flags]
        public enum CREDUI_FLAGS
        {
            INCORRECT_PASSWORD = 0x1,
            DO_NOT_PERSIST = 0x2,
            ALWAYS_SHOW_UI = 0x80,
            GENERIC_CREDENTIALS = 0x40000
        }

        [DllImport("credui.dll", CharSet = CharSet.Unicode, EntryPoint = "CredUIPromptForCredentialsW")]
        private static extern int CredUIPromptForCredentials(ref CREDUI_INFO info, string targetName, IntPtr reserved, int authError,
            StringBuilder userName, int maxUserName, StringBuilder password, int maxPassword, ref bool save, CREDUI_FLAGS flags);

        /// <summary>
        /// Shows the dialog over parent and returns its result code, 0 when the user confirmed. name
        /// is the user name as typed, user the same name without a "DOMAIN\" part. On a cancel or an
        /// error all three are null.
        /// </summary>
        public static int PromptForCredentials(Control parent, ref CREDUI_INFO info, string target, int authError,
            out string name, out string user, out string password, ref bool save, CREDUI_FLAGS flags)
        {
            name = null;
            user = null;
            password = null;

            info.cbSize = Marshal.SizeOf(info);
            info.hwndParent = (parent != null) ? parent.Handle : IntPtr.Zero;

            StringBuilder sbUser = new StringBuilder(CREDUI_MAX_USERNAME_LENGTH);
            StringBuilder sbPassword = new StringBuilder(CREDUI_MAX_PASSWORD_LENGTH);
            int result = CredUIPromptForCredentials(ref info, target, IntPtr.Zero, authError,
                sbUser, CREDUI_MAX_USERNAME_LENGTH, sbPassword, CREDUI_MAX_PASSWORD_LENGTH, ref save, flags);
            if (result != 0)
            {
                return result;
            }

            name = sbUser.ToString();
            user = name.Substring(name.LastIndexOf('\\') + 1);
            password = sbPassword.ToString();
            return result;
        }
    }
}
