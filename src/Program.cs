/*
 * Program entry point, which shares the controller and helpers as static fields, allows one
 * running instance and checks for updates before opening the main form. Static initializers run in
 * text order, so amisController exists before the three fields that read its ApplicationBasePath;
 * reordering them would break that.
 */
using System;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace TelreDor

{
    internal static class Program
    {
        /// <summary>
        /// 整个updatetool共用的对象们
        /// </summary>
        public static AmisController amisController = new AmisController();

        public static AutoUpdate autoUpdate = new AutoUpdate(amisController.ApplicationBasePath);

        public static LangHelper langHelper = new LangHelper(amisController.ApplicationBasePath);

        public static MapGlobalServer mapGlobalServer = new MapGlobalServer(amisController.ApplicationBasePath);

        [STAThread]
        private static void Main()
        {
            bool createdNew;
            // The mutex is named after the product, so createdNew is false whenever another
            // process already holds it.
            Mutex mutex = new Mutex(true, Application.ProductName, out createdNew);
            if (createdNew)
            {
                if (InitializeApplication())
                {
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new Form1());
                }
                else
                {
                    Application.Exit();
                }
            }
            else
            {
                MessageBox.Show(langHelper.ResourceGetString("The application is already running. Please do not run multiple programs at the same time"));
                Application.Exit();
            }
            // Keeps the mutex reachable until Main ends, so the name stays held while the form
            // runs.
            GC.KeepAlive(mutex);
        }

        /// <summary>
        /// Returns true when Form1 should open. SetUnhandledExceptionMode must be called before any
        /// window is created, which is why the handlers are set up first.
        /// </summary>
        private static bool InitializeApplication()
        {
            CrashHelper crashHelper = new CrashHelper();

            #region ApplicationCrash

            {
                Application.ThreadException += new ThreadExceptionEventHandler(crashHelper.Application_ThreadException);

                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(crashHelper.CurrentDomain_UnhandledException);

                langHelper.GetLanguage();
            }

            #endregion ApplicationCrash

            // download release.ini and check
            if (DownloadINIAndCheckVersion())
            {
                // When an update is pending: a non-admin instance asks to relaunch elevated and
                // continues to Form1 only if the user declines. An admin instance shows Form6,
                // starts the auto-updater and exits.
                if (!RunningAsAdmin())
                {
                    if (!RunAsProgram()) { return false; }
                }
                else
                {
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new Form6());
                    autoUpdate.StartAutoUpdaterExe();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when checkVersion or checkLangVersion reports an update. A newer
        /// auto-updater is downloaded instead, returning false. A failed download shows a message
        /// and returns false, which lets InitializeApplication go on to Form1.
        /// </summary>
        private static bool DownloadINIAndCheckVersion()
        {
            if (autoUpdate.DownloadINI())
            {
                if (autoUpdate.checkVersion()) { return true; }
                if (autoUpdate.checkAutoUpdateVersion())
                { autoUpdate.DownloadFile(); return false; }
                if (autoUpdate.checkLangVersion()) { return true; }
            }
            else
            {
                MessageBox.Show(langHelper.ResourceGetString("Please try again."));
                return false;
            }
            return false;
        }

        private static bool RunningAsAdmin()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// On Yes, the program relaunches its own entry assembly with the "runas" verb, which asks
        /// Windows for elevation. A failure to start, such as a declined prompt, is only written to
        /// the console. Either way it returns false so this instance ends; No returns true.
        /// </summary>
        public static bool RunAsProgram()
        {
            if (MessageBox.Show(langHelper.ResourceGetString("A new version of CyvaTor is available. Would you like to update now?"),
                langHelper.ResourceGetString("Confirm"),
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Console.WriteLine("Running as admin required!");

                System.Diagnostics.ProcessStartInfo ProcessInfo = new System.Diagnostics.ProcessStartInfo();

                ProcessInfo.UseShellExecute = true;
                ProcessInfo.WorkingDirectory = Environment.CurrentDirectory;
                ProcessInfo.FileName = System.Reflection.Assembly.GetEntryAssembly().CodeBase;
                ProcessInfo.Verb = "runas";

                try
                {
                    System.Diagnostics.Process.Start(ProcessInfo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("This program must be run as an administrator! \n\n" + ex.ToString());
                }
                return false;
            }
            return true;
        }
    }
}
