using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using talronex.allavo.DraraVio;
using Xunit;

namespace DraraVio.Tests
{
    /// <summary>The main window's jobs, driven through its controls against the stand-in service.</summary>
    public class WindowTests : IClassFixture<StubService>
    {
        /// <summary>
        /// Shared by every test of this class through the xUnit class fixture; the settings test
        /// checks that its Url appears in the settings text.
        /// </summary>
        private readonly StubService service;
        /// <summary>
        /// Not readonly: the version test points it at a second service before calling Open, which
        /// copies it into ProgramParams.apiurl.
        /// </summary>
        private string apiurl;
        /// <summary>
        /// xUnit creates a new instance for each test, so each test writes its files into its own
        /// folder. Reading Root first runs ProgramRun's static constructor, which removes the
        /// previous run's files.
        /// </summary>
        private readonly string folder = Path.Combine(ProgramRun.Root, "window-" + Guid.NewGuid().ToString("N"));

        public WindowTests(StubService service)
        {
            this.service = service;
            apiurl = service.Url;
            Directory.CreateDirectory(folder);
        }

        /// <summary>Settings and command line as Program.Main reads them, then the window it opens.</summary>
        private frmMain Open(params string[] args)
        {
            // ProgramParams fields are static and outlive each window, so every field an earlier
            // test may have changed is put back here before the defaults load.
            ProgramParams.showMainForm = true;
            ProgramParams.erp_id = "";
            ProgramParams.inputFile = ProgramParams.outputFile = ProgramParams.apiToken = null;
            ProgramParams.ClearDateFrom();
            ProgramParams.LoadDefaultParams();
            // Set after LoadDefaultParams so that these values replace the defaults; the arguments
            // parsed next can still override them.
            ProgramParams.apiurl = apiurl;
            ProgramParams.apikey = ConsoleStartTests.ApiKey;
            // parseArguments is private, so it is called by reflection, with the whole args array
            // passed as its one parameter.
            typeof(Program).GetMethod("parseArguments", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });

            var form = new frmMain();
            form.Show();
            // Shown hands over the log box, and the version check replaces the designer's link.
            Assert.True(UiThread.PumpUntil(() => Program.TextBoxLog == Control<TextBox>(form, "txtLog")
                && UiThread.Field<string>(form, "downloadLink") != "https://allavo.example"));
            // The form is returned only once the wait above succeeds; each caller disposes it
            // through using.
            return form;
        }

        /// <summary>
        /// Reads a private designer field of the form, so a renamed control breaks the test at run
        /// time, not at compile time.
        /// </summary>
        private static T Control<T>(frmMain form, string name) => UiThread.Field<T>(form, name);

        [Fact]
        public void OpeningShowsTheConfiguredPathsTheDateAndLaterErrors()
        {
            UiThread.Run(() =>
            {
                // The date passed with -df is expected to select rbMoneyDokAll and to appear in
                // its date picker; the two file names are expected to come from the loaded
                // defaults.
                using (frmMain form = Open("-ms3", "-df", "2026-11-01"))
                {
                    Assert.Equal("karty.xml", Control<TextBox>(form, "txtMoneyInputXML").Text);
                    Assert.Equal("doklady.xml", Control<TextBox>(form, "txtMoneyOutputXML").Text);
                    Assert.True(Control<RadioButton>(form, "rbMoneyDokAll").Checked);
                    Assert.Equal(new DateTime(2026, 11, 1), Control<DateTimePicker>(form, "dtMoneyDokAll").Value);

                    // Reaches the window only because Open waited until Program.TextBoxLog was the
                    // form's log box.
                    Program.SetLastErr("Skúšobná chyba");
                    Assert.Contains("SetLastErr: Skúšobná chyba", Control<TextBox>(form, "txtLog").Text);
                }
            });
        }

        [Fact]
        public void DownloadSavesTheCheckedTypeAndPeriodAndShowsTheFile()
        {
            // Explorer's place on PATH is taken by a script that notes what it was asked to show.
            string shown = Path.Combine(folder, "shown.txt");
            // A shell script named explorer.exe that writes its arguments into shown.txt.
            File.WriteAllText(Path.Combine(folder, "explorer.exe"), $"#!/bin/sh\necho \"$@\" > '{shown}'\n");
            // chmod makes the script executable; without it the window could not start it from
            // PATH.
            System.Diagnostics.Process.Start("chmod", $"+x \"{Path.Combine(folder, "explorer.exe")}\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepended so this folder is searched first; PATH is shared by the whole process, so
            // the finally block always restores it.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            string output = Path.Combine(folder, "dl vydane.xml");
            try
            {
                UiThread.Run(() =>
                {
                    using (frmMain form = Open())
                    {
                        Control<RadioButton>(form, "rbMoneyDLVydaj").Checked = true;
                        Control<RadioButton>(form, "rbMoneyDokAll").Checked = true;
                        Control<DateTimePicker>(form, "dtMoneyDokAll").Value = new DateTime(2026, 11, 1);
                        Control<TextBox>(form, "txtMoneyOutputXML").Text = output;
                        Control<Button>(form, "btnMoneyDownload").PerformClick();
                    }
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            Assert.Equal(new[] { "131", "132" }, XDocument.Load(output).Descendants("DLVyd").Select(d => (string)d.Element("CisloDokladu")));
            // The script can finish after the click returns, so this waits up to ten seconds for
            // its file.
            Assert.True(UiThread.PumpUntil(() => File.Exists(shown)));
            // The window is expected to pass "/select," and the saved path as the explorer's
            // arguments.
            Assert.Equal("/select, " + output, File.ReadAllText(shown).Trim());
        }

        [Fact]
        public void FailedDownloadShowsTheLastErrorAndLogsIt()
        {
            UiThread.Run(() =>
            {
                using (frmMain form = Open())
                {
                    // Set after Open, whose reset would otherwise put the valid key back; the
                    // service answers this key with Unauthorized.
                    ProgramParams.apikey = "wrong-key";
                    Control<RadioButton>(form, "rbMoneyVydajka").Checked = true;
                    Control<TextBox>(form, "txtMoneyOutputXML").Text = Path.Combine(folder, "vyd.xml");
                    // Each modal dialog is closed as soon as it opens, and the returned text holds
                    // its title and its private string fields, which is where the message is
                    // found.
                    string shown = UiThread.ClickAnswering(Control<Button>(form, "btnMoneyDownload").PerformClick, UiThread.Close);

                    Assert.Contains("Chyba: Get last batch failed with status code (Unauthorized)", shown);
                    Assert.Contains("SetLastErr: Get last batch failed with status code (Unauthorized) and return value:  {\"error\":\"Invalid API key.\"}",
                        Control<TextBox>(form, "txtLog").Text);
                    // A failed download must not leave an output file behind.
                    Assert.False(File.Exists(Path.Combine(folder, "vyd.xml")));
                }
            });
        }

        [Fact]
        public void UploadShowsTheCounts()
        {
            string catalogue = Path.Combine(folder, "karty.xml");
            File.WriteAllText(catalogue, ConsoleStartTests.Catalogue);
            // This upload reaches a separate service with its own data, which is stopped when the
            // block ends.
            using (var fresh = new StubService())
            {
                UiThread.Run(() =>
                {
                    using (frmMain form = Open())
                    {
                        // Changed after Open, since Open sets apiurl from the field, which still
                        // points at the fixture's service.
                        ProgramParams.apiurl = fresh.Url;
                        Control<TextBox>(form, "txtMoneyInputXML").Text = catalogue;
                        string shown = UiThread.ClickAnswering(Control<Button>(form, "btnMoneyUpload").PerformClick, UiThread.Close);

                        // The test catalogue is expected to produce one new, one updated, one
                        // deleted and one skipped record.
                        Assert.Contains("Odoslanie údajov na server prebehlo v poriadku:\nPočet nových záznamov: 1\nPočet upravených záznamov: 1\n" +
                            "Počet vymazaných záznamov: 1\nPočet preskočených záznamov: 1", shown);
                    }
                });
            }
        }

        [Fact]
        public void FolderButtonsPutTheChosenFileIntoTheirPath()
        {
            string input = Path.Combine(folder, "vstup.xml");
            // An open-file dialog accepts only an existing file by default, so the input file is
            // written before the button is clicked.
            File.WriteAllText(input, "<MoneyData/>");
            string output = Path.Combine(folder, "vystup.xml");
            UiThread.Run(() =>
            {
                using (frmMain form = Open())
                {
                    // ChooseFile types the path into the dialog's editable name box and presses
                    // its accept button.
                    UiThread.ClickAnswering(Control<Button>(form, "btnChooseInputXML").PerformClick, UiThread.ChooseFile(input));
                    UiThread.ClickAnswering(Control<Button>(form, "btnChooseOutputXML").PerformClick, UiThread.ChooseFile(output));

                    Assert.Equal(input, Control<TextBox>(form, "txtMoneyInputXML").Text);
                    Assert.Equal(output, Control<TextBox>(form, "txtMoneyOutputXML").Text);
                }
            });
        }

        [Fact]
        public void SettingsTabListsTheSettingsAndConfigSectionsAndLoginRebuildsThem()
        {
            UiThread.Run(() =>
            {
                using (frmMain form = Open())
                {
                    var tabs = Control<TabControl>(form, "tabControl");
                    var settings = Control<RichTextBox>(form, "richSettings");
                    // Selecting the settings tab is what fills richSettings with the settings and
                    // config sections.
                    tabs.SelectedTab = Control<TabPage>(form, "tabSettings");
                    Assert.Contains("  apiurl: " + service.Url, settings.Text);
                    Assert.Contains("  warehouseId: 1", settings.Text);
                    Assert.Contains("  PRJ.drada: PR", settings.Text);

                    tabs.SelectedIndex = 0;
                    ProgramParams.usr = "demo";
                    ProgramParams.pwd = "demo-heslo";
                    // The box is cleared first, so the text checked after the login can only come
                    // from the login rebuilding it.
                    settings.Clear();
                    Control<ToolStripButton>(form, "tsSettingsTestLogin").PerformClick();
                    Assert.Equal(64, ProgramParams.apiToken.Length);
                    Assert.Contains("  usr: demo", settings.Text);
                }
            });
        }

        [Fact]
        public void NewVersionPanelShowsTheVersionsAndCloses()
        {
            UiThread.Run(() =>
            {
                using (frmMain form = Open())
                {
                    var panel = Control<Panel>(form, "panelNewVersion");
                    // The fixture's data offers version 2.1.0, which the window is expected to
                    // treat as newer than the running one.
                    Assert.True(panel.Visible);
                    Assert.Contains("nová verzia programu 2.1.0, aktuálne používate verziu " + Utility.GetCurrentVersion(), Control<Label>(form, "lblNewVersion").Text);

                    // A link that is not absolute http or https is not handed to the shell.
                    typeof(frmMain).GetField("downloadLink", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, "/etc/passwd");
                    // The test passes as long as this click does not throw.
                    Control<Button>(form, "btnDownloadNewVersion").PerformClick();

                    // btnClose is expected to hide the panel without any other action.
                    Control<Button>(form, "btnClose").PerformClick();
                    Assert.False(panel.Visible);
                }
            });

            // A version with one more part than the current one is newer too.
            string data = Path.Combine(folder, "data.json");
            File.WriteAllText(data, File.ReadAllText(Path.Combine(ProgramRun.Built("stubs", "AllavoService"), "data.json")).Replace("\"2.1.0\"", $"\"{Utility.GetCurrentVersion()}.1\""));
            using (var newer = new StubService(data))
            {
                // Changed before Open, so Open points ProgramParams.apiurl at the service with the
                // edited data.
                apiurl = newer.Url;
                UiThread.Run(() =>
                {
                    using (frmMain form = Open())
                        Assert.True(Control<Panel>(form, "panelNewVersion").Visible);
                });
            }
        }
    }
}
