/*
 * Entry point: configures log4net, loads defaults from config, applies command-line switches, then
 * either opens the main window or runs a single action in the console. Settings flow one way.
 * LoadDefaultParams fills the static ProgramParams fields first, parseArguments overwrites them,
 * and runAction checks credentials before handing the action code to a MoneyS3 instance. Errors
 * from every layer go through SetLastErr, and the console path prints the stored message when the
 * action fails.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace talronex.allavo.DraraVio
{
    static class Program
    {
        public static readonly log4net.ILog _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        const int ATTACH_PARENT_PROCESS = -1;
        /// <summary>
        /// Action code taken from -a/--action. It stays null if the switch is missing and is passed
        /// unchanged to MoneyS3.RunAction.
        /// </summary>
        private static string action = null;
        /// <summary>
        /// Only the newest error is kept; each SetLastErr call overwrites it.
        /// </summary>
        private static string lastErrMsg = null;
        /// <summary>
        /// When a form assigns a text box here, string errors are also appended to it.
        /// </summary>
        public static TextBox TextBoxLog = null;

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool AttachConsole(int dwProcessId);


        public static string LastErrMsg { get => lastErrMsg; }

        /// <summary>
        /// Logs the message, stores it and, if TextBoxLog is set, appends it followed by a newline.
        /// </summary>
        public static void SetLastErr(string errMsg)
        {
            _log.Error(string.Format("SetLastErr: {0}", errMsg));//log
            lastErrMsg = errMsg;
            if (TextBoxLog != null)
            {
                TextBoxLog.Text += string.Format("SetLastErr: {0}{1}", errMsg, Environment.NewLine);
            }
        }

        /// <summary>
        /// Logs the full exception but stores only its Message and leaves TextBoxLog untouched. A
        /// null exception keeps the previous message.
        /// </summary>
        public static void SetLastErr(Exception ex)
        {
            _log.Error("SetLastErr", ex);//log
            if (ex != null)
            {
                lastErrMsg = ex.Message;
            }
        }

        [STAThread]
        static void Main(string[] args)
        {
            log4net.Config.XmlConfigurator.Configure();
            _log.Info("Start app");//log
            logParams(args);

            if (!ProgramParams.LoadDefaultParams())
            {
                Console.WriteLine("Invalid default params - check app.config file for errors in 'AllavoSettings' section.");
                return;
            }

            // -1 is the value LoadDefaultParams leaves when warehouseId is missing or not an
            // integer.
            if (ProgramParams.warehouse_Id == -1)
            {
                Console.WriteLine("Invalid warehouse ID - check app.config file the value of 'warehouseId' in 'AllavoSettings' section.");
                return;
            }

            parseArguments(args);

            // Window mode is the default; only -nowindow selects the console path.
            if (ProgramParams.showMainForm)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain());
            }
            else
            {
                if (!runAction())
                {
                    Console.WriteLine("Action '{0}' failed with an error: {1}", action, LastErrMsg);
                }
            }
        }

        /// <summary>
        /// Credentials must be present or obtainable by prompting before any ERP work. The ERP type
        /// is compared in lowercase, so any casing of moneys3 is accepted; any other type fails
        /// with a message naming it.
        /// </summary>
        private static bool runAction()
        {
            bool result = false;
            //using allavo with token, password or api-key
            if (!ProgramParams.TestCredentials())
            {
                return false;
            }

            if (ProgramParams.erp_id.ToLower() == MoneyS3.ERP_ID)
            {
                MoneyS3 Ms3 = new MoneyS3();
                result = Ms3.RunAction(action);
            }
            else
            {
                SetLastErr("Invalid ERP type: '" + ProgramParams.erp_id + "'");
                return false;
            }

            return result;
        }

        /// <summary>
        /// Masks the value after each password or API-key switch on a copy, so args stays intact
        /// for parseArguments. The loop stops one short of the end because the last element has no
        /// following value. Elements are joined with dots; for example {"-u","user","-p","abc"}
        /// logs as -u.user.-p.***.
        /// </summary>
        private static void logParams(string[] args)
        {
            string[] safeArgs = (string[])args.Clone();
            for (int n = 0; n < safeArgs.Length - 1; n++)
            {
                switch (safeArgs[n].ToLower())
                {
                    case "-p":
                    case "--p":
                    case "-pwd":
                    case "--pwd":
                    case "-apikey":
                    case "--apikey":
                        safeArgs[n + 1] = "***";
                        break;
                }
            }

            string argsString = String.Join(".", safeArgs);
            _log.Debug("Loaded params: " + argsString);//log
        }

        /// <summary>
        /// Switches are case-insensitive and accept one or two dashes. A switch that takes a value
        /// consumes the next element only when one exists, so a trailing -o is ignored. Unknown
        /// elements are skipped, and a repeated switch overwrites the earlier value.
        /// </summary>
        private static void parseArguments(string[] args)
        {
            for (int n = 0; n < args.Length; n++)
            {
                switch (args[n].ToLower())
                {
                    case "-a":
                    case "--a":
                    case "-action":
                    case "--action":
                        if (n < args.Length - 1)
                        {
                            n++;
                            action = args[n];
                        }
                        break;

                    case "-apikey":
                    case "--apikey":
                        //apikey
                        if (n < args.Length - 1)
                        {
                            n++;
                            ProgramParams.apikey = args[n];
                        }
                        break;

                    case "-df":
                    case "--df":
                    case "-datefrom":
                    case "--datefrom":
                        if (n < args.Length - 1)
                        {
                            n++;
                            // An unparsable date clears any date set before, which sends the
                            // actions back to last-batch mode.
                            ProgramParams.SetDateFrom(args[n]);
                        }
                        break;

                    case "-i":
                    case "--i":
                        if (n < args.Length - 1)
                        {
                            n++;
                            ProgramParams.inputFile = args[n];
                        }
                        break;

                    case "-ms3":
                    case "--ms3":
                    case "-moneys3":
                    case "--moneys3":
                        ProgramParams.erp_id = MoneyS3.ERP_ID;
                        break;

                    case "-nowindow":
                    case "--nowindow":
                        ProgramParams.showMainForm = false;
                        break;

                    case "-o":
                    case "--o":
                        if (n < args.Length - 1)
                        {
                            n++;
                            ProgramParams.outputFile = args[n];
                        }
                        break;

                    case "-p":
                    case "--p":
                    case "-pwd":
                    case "--pwd":
                        if (n < args.Length - 1)
                        {
                            n++;
                            ProgramParams.pwd = args[n];
                        }
                        break;

                    case "-t":
                    case "--t":
                    case "-type":
                    case "--type":
                        if (n < args.Length - 1)
                        {
                            n++;
                            // Lowercased so that both runAction and the case-sensitive check in
                            // MoneyS3.loadDefaultSettings match ERP_ID.
                            ProgramParams.erp_id = args[n].ToLower();
                        }
                        break;

                    case "-u":
                    case "--u":
                    case "-user":
                    case "--user":
                        if (n < args.Length - 1)
                        {
                            n++;
                            ProgramParams.usr = args[n];
                        }
                        break;
                }
            }
        }
    }
}
