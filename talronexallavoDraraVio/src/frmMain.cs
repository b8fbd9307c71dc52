/*
 * Connects the main window's controls to the import and export work. Document exports and product
 * uploads each build a fresh MoneyS3 object from the text boxes and radio buttons, run one action,
 * and report through a message box or Explorer. Exports first store the date choice in the shared
 * ProgramParams. Failures are read back from Program.LastErrMsg. On first show, the form hands its
 * log box to Program, loads saved paths and dates, and starts a version check that runs on without
 * being awaited.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Specialized;
using System.Configuration;
using System.Threading.Tasks;
using log4net;
using talronex.allavo.DraraVio.AllavoApi;

namespace talronex.allavo.DraraVio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Builds the controls and wires the event handlers declared in the designer part.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Logger named after the declaring type, which reflection resolves to frmMain.
        /// </summary>
        public static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The date picker starts disabled in the designer and is editable only while the "all
        /// documents from" option is selected.
        /// </summary>
        private void rbMoneyDokAll_CheckedChanged(object sender, EventArgs e)
        {
            dtMoneyDokAll.Enabled = rbMoneyDokAll.Checked;
        }

        /// <summary>
        /// The settings text is rebuilt each time the settings tab is opened, so it shows current
        /// values rather than those from startup.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == tabSettings)
            {
                readSettings();
            }
        }

        /// <summary>
        /// Writes the ProgramParams values, then every key of the "allavo" and "moneyS3" config
        /// sections. If a section is absent, the cast yields null and the loop throws. The catch
        /// records the error and appends its message after whatever text was already written.
        /// </summary>
        private void readSettings()
        {
            richSettings.Clear();
            try
            {
                richSettings.AppendText(@"**************************" + "\n");
                richSettings.AppendText(@"**** Current settings ****" + "\n");
                richSettings.AppendText(@"**************************" + "\n");
                richSettings.AppendText(string.Format(@"  apikey: {0}" + "\n", ProgramParams.apikey));
                richSettings.AppendText(string.Format(@"  apiurl: {0}" + "\n", ProgramParams.apiurl));
                richSettings.AppendText(string.Format(@"  dateFrom: {0}" + "\n", ProgramParams.DateFrom));
                richSettings.AppendText(string.Format(@"  inputFile: {0}" + "\n", ProgramParams.inputFile));
                richSettings.AppendText(string.Format(@"  outputFile: {0}" + "\n", ProgramParams.outputFile));
                richSettings.AppendText(string.Format(@"  pwd: {0}" + "\n", ProgramParams.pwd));
                richSettings.AppendText(string.Format(@"  usr: {0}" + "\n", ProgramParams.usr));
                richSettings.AppendText(string.Format(@"  warehouse ID: {0}" + "\n", ProgramParams.warehouse_Id));
                richSettings.AppendText(Environment.NewLine);
                richSettings.AppendText(Environment.NewLine);

                richSettings.AppendText(@"*********************" + "\n");
                richSettings.AppendText(@"**** CONFIG file ****" + "\n");
                richSettings.AppendText(@"*********************" + "\n");
                richSettings.AppendText(@"ALLAVO section:" + "\n");
                richSettings.AppendText(@"---------------" + "\n");
                NameValueCollection sectionAllavo = ConfigurationManager.GetSection("allavo") as NameValueCollection;
                foreach (string key in sectionAllavo.AllKeys)
                {
                    richSettings.AppendText(string.Format(@"  {0}: {1}" + "\n", key, sectionAllavo[key]));
                }
                richSettings.AppendText(Environment.NewLine);
                richSettings.AppendText(Environment.NewLine);

                richSettings.AppendText(@"Money S3 section:" + "\n");
                richSettings.AppendText(@"-----------------" + "\n");
                NameValueCollection sectionMoney3 = ConfigurationManager.GetSection("moneyS3") as NameValueCollection;
                foreach (string key in sectionMoney3.AllKeys)
                {
                    richSettings.AppendText(string.Format(@"  {0}: {1}" + "\n", key, sectionMoney3[key]));
                }
                richSettings.AppendText(Environment.NewLine);
                richSettings.AppendText(Environment.NewLine);
            }
            catch (Exception e)
            {
                Program.SetLastErr(e);
                richSettings.AppendText("Exception: " + e.Message);
            }
        }

        private void rbMoneyInv_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uses a new dialog that is disposed after each use. The output button instead reuses the
        /// form's saveFileDlg, which keeps its state between calls.
        /// </summary>
        private void btnChooseInputXML_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fDialog = new OpenFileDialog())
            {
                chooseXmlFile(fDialog, txtMoneyInputXML);
            }
        }

        private void btnChooseOutputXML_Click(object sender, EventArgs e)
        {
            chooseXmlFile(saveFileDlg, txtMoneyOutputXML);
        }

        /// <summary>
        /// Opens the dialog in the folder of the current path. An empty or invalid path makes
        /// FileInfo throw, and the catch falls back to the dialog's default folder. The text box
        /// changes only when the user confirms with OK.
        /// </summary>
        private void chooseXmlFile(FileDialog fDialog, TextBox txtPath)
        {
            try
            {
                fDialog.InitialDirectory = new FileInfo(txtPath.Text).Directory.FullName;
            }
            catch (Exception)
            {
                fDialog.InitialDirectory = "";
            }

            fDialog.Filter = Utility.XML_FILTER;
            fDialog.FilterIndex = 1;
            fDialog.RestoreDirectory = true;

            if (fDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtPath.Text = fDialog.FileName;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            panelNewVersion.Visible = false;
        }

        /// <summary>
        /// Only absolute http or https links are passed to the shell. Any other value of
        /// downloadLink is silently ignored.
        /// </summary>
        private void btnDownloadNewVersion_Click(object sender, EventArgs e)
        {
            Uri uri;
            if (Uri.TryCreate(downloadLink, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }

        }

        /// <summary>
        /// Compares the server's version with the running one and shows the update panel only when
        /// the server's is greater. If the request returns null, nothing changes and downloadLink
        /// keeps its initial value. A null app_version leaves res at 0, so the panel is hidden.
        /// </summary>
        private async Task checkVersionsAsync()
        {
            string version = Utility.GetCurrentVersion();

            AllavoAppVersion v = await AllavoAppVersion.GetAllavoAppVersionAsync();
            if (v != null)
            {
                downloadLink = v.download_path;
                int res = 0;
                if (v.app_version != null)
                {
                    // Numeric versions are compared part by part; other text falls back to the
                    // character comparison below.
                    Version serverVersion, currentVersion;
                    // Example: "1.2.10" vs "1.2.9" parse as versions and compare part by part to
                    // give a positive result. If either side fails to parse, the longer string is
                    // cut to the shorter one's length, so "2.0b" vs "1.9" compares "2.0" with
                    // "1.9" and is also positive.
                    if (Version.TryParse(v.app_version, out serverVersion) && Version.TryParse(version, out currentVersion))
                    {
                        res = serverVersion.CompareTo(currentVersion);
                    }
                    else if (v.app_version.Length == version.Length)
                    {
                        res = String.CompareOrdinal(v.app_version, version);
                    }
                    else if (v.app_version.Length > version.Length)
                    {
                        res = String.CompareOrdinal(v.app_version.Substring(0,version.Length), version);
                    }
                    else
                    {
                        res = String.CompareOrdinal(v.app_version, version.Substring(0, v.app_version.Length));
                    }
                }
                panelNewVersion.Visible = (res > 0);
                // The designer text holds {0} and {1} placeholders, which receive the server and
                // current versions.
                lblNewVersion.Text = String.Format(lblNewVersion.Text, v.app_version, version);
            }
        }

        /// <summary>
        /// The log box is handed to Program before the settings load and the version check. The
        /// check is not awaited, so Shown returns while the request is pending and the continuation
        /// later updates the panel.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            Program.TextBoxLog = this.txtLog;

            loadMoneyS3settings();
            
            checkVersionsAsync();
        }

        /// <summary>
        /// The saved date is applied only when the configured ERP id matches MoneyS3's and a date
        /// is set. Checking the radio button fires its handler, which also enables the picker.
        /// </summary>
        private void loadMoneyS3settings()
        {
            MoneyS3 moneyS3 = new MoneyS3();
            txtMoneyInputXML.Text = moneyS3.InputFile;
            txtMoneyOutputXML.Text = moneyS3.OutputFile;

            if (ProgramParams.erp_id == MoneyS3.ERP_ID)
            {
                if (ProgramParams.IsDateSet())
                {
                    rbMoneyDokAll.Checked = true;
                    dtMoneyDokAll.Value = ProgramParams.GetDateTimeFrom();
                }
            }
        }

        /// <summary>
        /// The login test runs only if credentials pass their check, and the settings view
        /// refreshes only after a successful login.
        /// </summary>
        private void tsSettingsTestLogin_Click(object sender, EventArgs e)
        {
            if (!ProgramParams.TestCredentials()) return;

            if (Utility.TestLogin()) readSettings();
        }

        /// <summary>
        /// The date choice is written to ProgramParams before the action runs. "Last document"
        /// clears the stored date; otherwise the picker's value is stored. If no document-type
        /// radio is checked, bOK stays false and the last error is shown.
        /// </summary>
        private void btnMoneyDownload_Click(object sender, EventArgs e)
        {
            bool bOK = false;
            MoneyS3 moneyS3 = new MoneyS3();
            moneyS3.OutputFile = txtMoneyOutputXML.Text;

            if (rbMoneyLastDoklad.Checked)
            {
                ProgramParams.ClearDateFrom();
            }
            else
            {
                ProgramParams.SetDateFrom(dtMoneyDokAll.Value);
            }

            if (rbMoneyPrijemka.Checked)
            {
                bOK = moneyS3.RunAction(MoneyS3.ACTION_PRIJEM);
            }
            else if (rbMoneyVydajka.Checked)
            {
                bOK = moneyS3.RunAction(MoneyS3.ACTION_VYDAJ);
            }
            else if (rbMoneyDLPrijem.Checked)
            {
                bOK = moneyS3.RunAction(MoneyS3.ACTION_DL_PRIJEM);
            }
            else if (rbMoneyDLVydaj.Checked)
            {
                bOK = moneyS3.RunAction(MoneyS3.ACTION_DL_VYDAJ);
            }
            else if (rbMoneyInv.Checked)
            {
                bOK = moneyS3.RunAction(MoneyS3.ACTION_INV);
            }

            if (bOK)
            {
                if (ckOpenFolder.Checked)
                {
                    showFileInFolder(moneyS3.OutputFile);
                }
            }
            else
            {
                showLastErr();
            }
        }

        /// <summary>
        /// Shows whatever message Program last recorded, so each failing path must have set it
        /// first.
        /// </summary>
        private void showLastErr()
        {
            MessageBox.Show(Program.LastErrMsg, @"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        //Open the File Explorer, and select a particular file.
        private void showFileInFolder(string file)
        {
            // Quotes are stripped because one inside the path would end the quoted /select
            // argument early. GetFullPath also turns a relative output path into an absolute one.
            string argument = @"/select, """ + Path.GetFullPath(file).Replace("\"", "") + @"""";

            System.Diagnostics.Process.Start("explorer.exe", argument);
        }

        /// <summary>
        /// Counts are shown only when the upload returned a response object. Otherwise a plain
        /// success message appears.
        /// </summary>
        private void btnMoneyUpload_Click(object sender, EventArgs e)
        {
            MoneyS3 moneyS3 = new MoneyS3();
            moneyS3.InputFile = txtMoneyInputXML.Text;

            if (moneyS3.RunAction(MoneyS3.ACTION_IMPORT_PRODUCTS))
            {
                if (moneyS3.uploadResponse != null)
                {
                    MessageBox.Show("Odoslanie údajov na server prebehlo v poriadku:\n"
                        + string.Format("Počet nových záznamov: {0}\n", moneyS3.uploadResponse.created_count)
                        + string.Format("Počet upravených záznamov: {0}\n", moneyS3.uploadResponse.updated_count)
                        + string.Format("Počet vymazaných záznamov: {0}\n", moneyS3.uploadResponse.deleted_count)
                        + string.Format("Počet preskočených záznamov: {0}", moneyS3.uploadResponse.skipped_count),
                        @"Informácia", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Odoslanie údajov na server prebehlo v poriadku.",
                        @"Informácia", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                showLastErr();
            }
        }
    }
}
