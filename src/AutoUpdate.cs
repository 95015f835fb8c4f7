/*
 * Checks for and fetches updates of the application, its language pack and its updater program.
 * DownloadINI first saves CyvaTor.ini under the base path; checkVersion, checkLangVersion and
 * checkAutoUpdateVersion each read one version from that file and compare it with the local one.
 * The first two also record which package is due in AutoUpdateMode. DownloadZIPFile then fetches
 * that package asynchronously into the program folder, updating progressBar and closing Form when
 * it is done. StartAutoUpdaterExe launches the updater with an argument that depends on the same
 * mode.
 */
using System;
using System.IO;
using System.Net;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;

namespace TelreDor
{
    class AutoUpdate
    {
        public System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// The release folder on the update server; the configured URL is joined without a
        /// separator.
        /// </summary>
        private string url = ConfigurationManager.AppSettings["UpdateServerUrl"] + "telredor_win/Release/";
        private string zip_file = "CyvaTor.zip";
        private string ini_file = "CyvaTor.ini";
        private string lang_ini_file = "lang.ini";
        private string lang_zip_file = "lang.zip";
        private string update_file = "AutoUpdater.exe";
        public Form6 Form;
        private string ApplicationBasePath;

        /// <summary>
        /// Shared between the check methods, DownloadZIPFile, the completion handler and
        /// StartAutoUpdaterExe; NONE_MODE means no package is due.
        /// </summary>
        private enum AUTOUPDATEMODE
        {
            NONE_MODE,
            CyvaTor_MODE,
            Language_MODE,
        };

        AUTOUPDATEMODE AutoUpdateMode;

        public AutoUpdate(string path) {
            ApplicationBasePath = path;
        }

        /// <summary>
        /// Returns the downloader's success flag; the check methods read this file from
        /// ApplicationBasePath, so it must be downloaded before any of them runs.
        /// </summary>
        public bool DownloadINI()
        {
            string downloadPath = ApplicationBasePath + ini_file;
            string downloadurl = url + ini_file;
            DownloaderHelp DownloaderHelper = new DownloaderHelp();
            return DownloaderHelper.DownloadFile(downloadurl, downloadPath);
        }

        public void DownloadZIPFile()
        {
            string downloadurl = "";
            string downloadPath = "";

            // In NONE_MODE the URL stays empty and building the Uri fails, so this is meant to run
            // only after a check method has set a mode.
            if (AutoUpdateMode == AUTOUPDATEMODE.CyvaTor_MODE)
            {
                downloadurl = url + zip_file;
                downloadPath = System.AppDomain.CurrentDomain.BaseDirectory + zip_file;
            }
            else if (AutoUpdateMode == AUTOUPDATEMODE.Language_MODE) {
                downloadurl = url + lang_zip_file;
                downloadPath = System.AppDomain.CurrentDomain.BaseDirectory + lang_zip_file;
            }

            // Starts the download and returns at once; progressBar and Form must be assigned
            // beforehand because the callbacks use them.
            using (var client = new WebClient())
            {
                client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgressCallback);
                client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(DownloadFileCompleted);
                client.DownloadFileAsync(new System.Uri(downloadurl), downloadPath);
            }
        }

        public bool checkVersion()
        {
            IniFile MyIni = new IniFile(ApplicationBasePath + ini_file);

            string version = MyIni.Read("Version", "Info");

            // Version compares component by component, so product version 1.2.0 against server
            // 1.10.0 compares 2 with 10 and an update is due; both strings must parse as Version
            // or the constructor throws.
            Version v1 = new Version(System.Windows.Forms.Application.ProductVersion);
            Version v2 = new Version(version);

            if (v1.CompareTo(v2) < 0) {

                Console.WriteLine("v1 is earlier than v2");
                AutoUpdateMode = AUTOUPDATEMODE.CyvaTor_MODE;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Form is closed whether or not the download failed.
        /// </summary>
        void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // No package, so no updater is started; the next start offers the update again.
                AutoUpdateMode = AUTOUPDATEMODE.NONE_MODE;
                MessageBox.Show(Program.langHelper.ResourceGetString("Please try again."));
            }
            Form.Close();
        }

        /// <summary>
        /// Does nothing in NONE_MODE; otherwise it starts AutoUpdater.exe from the program folder
        /// with a fixed argument that differs between the application mode and the language mode.
        /// </summary>
        public void StartAutoUpdaterExe()
        {
            string exePath = System.AppDomain.CurrentDomain.BaseDirectory + "AutoUpdater.exe";
            using (Process AutoUpdater = new Process())
            {
                if (AutoUpdateMode == AUTOUPDATEMODE.CyvaTor_MODE)
                {
                    AutoUpdater.StartInfo.FileName = exePath;
                    AutoUpdater.StartInfo.Arguments = "630120";
                    AutoUpdater.Start();
                }
                else if (AutoUpdateMode == AUTOUPDATEMODE.Language_MODE)
                {
                    AutoUpdater.StartInfo.FileName = exePath;
                    AutoUpdater.StartInfo.Arguments = "630121";
                    AutoUpdater.Start();
                }
            }
        }

        /// <summary>
        /// Runs for each progress event of the asynchronous download and sets the bar to its
        /// percentage, 0 to 100.
        /// </summary>
        void DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
        }

        internal bool checkLangVersion()
        {
            IniFile MyIni = new IniFile(ApplicationBasePath + ini_file);

            string version = MyIni.Read("LangVersion", "Info");

            // The local lang.ini in the program folder holds the installed language version.
            string LocalLangFile = System.AppDomain.CurrentDomain.BaseDirectory + lang_ini_file;
            if (File.Exists(LocalLangFile))
            {
                IniFile MyLocalINI = new IniFile(LocalLangFile);
                Version v1 = new Version(MyLocalINI.Read("LangVersion", "Info"));
                Version v2 = new Version(version);

                if (v1.CompareTo(v2) < 0)
                {

                    Console.WriteLine("v1 is earlier than v2");
                    AutoUpdateMode = AUTOUPDATEMODE.Language_MODE;

                    return true;
                }
                else {
                    return false;
                }
            }
            else {
                // With no local lang.ini there is nothing to compare, so the language pack is
                // always reported as due.
                AutoUpdateMode = AUTOUPDATEMODE.Language_MODE;
                return true;
            }
        }

        /// <summary>
        /// Synchronous download of the updater; any network or file error propagates to the caller.
        /// </summary>
        internal void DownloadFile()
        {
            string downloadurl = url + update_file;
            string downloadPath = System.AppDomain.CurrentDomain.BaseDirectory + update_file;

            using (var client = new WebClient())
            {
                client.DownloadFile(new System.Uri(downloadurl), downloadPath);
            }
        }

        /// <summary>
        /// Does not change AutoUpdateMode; it reports an update as due when the updater is missing
        /// or its file version is lower than AutoUpdateVersion.
        /// </summary>
        internal bool checkAutoUpdateVersion()
        {
            IniFile MyIni = new IniFile(ApplicationBasePath + ini_file);

            string updaterVersion = MyIni.Read("AutoUpdateVersion", "Info");
            string assemblyPath = System.AppDomain.CurrentDomain.BaseDirectory + update_file;

            if (File.Exists(assemblyPath))
            {
                System.Diagnostics.FileVersionInfo myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(assemblyPath);
                string assemblyVersion = myFileVersionInfo.FileVersion;

                Version v1 = new Version(assemblyVersion);
                Version v2 = new Version(updaterVersion);

                if (v1.CompareTo(v2) < 0)
                {

                    Console.WriteLine("v1 is earlier than v2");
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
    }
}
