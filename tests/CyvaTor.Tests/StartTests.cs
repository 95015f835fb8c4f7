/*
 * Checks the start-up steps: AutoUpdate downloads the INI into a per-test folder, and its checks
 * compare the INI's versions with AutoUpdater.exe and lang.ini in the program's base directory.
 * The tests create and delete those two files there, and Dispose removes them afterwards. To reach
 * a server that does not answer, AutoUpdate runs in a separate AppDomain with its own
 * configuration file. The language test saves a choice with one LangHelper and reads it back with
 * a new one.
 */
using System;
using System.Globalization;
using System.IO;
using TelreDor;
using Xunit;

namespace CyvaTor.Tests
{
    /// <summary>
    /// The start job against the update-server stand-in: AutoUpdate's checks in Program's order,
    /// on the files that AutoUpdate keeps beside the program (BaseDirectory, as the code joins it).
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly string basePath = TestPaths.NewFolder();
        /// <summary>
        /// The base directory is shared by every test, which is why Dispose removes the files
        /// created there.
        /// </summary>
        private readonly string programPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// xUnit calls Dispose after each test, and File.Delete does nothing when a file is
        /// missing.
        /// </summary>
        public void Dispose()
        {
            File.Delete(programPath + "AutoUpdater.exe");
            File.Delete(programPath + "lang.ini");
        }

        [Fact]
        public void DownloadedIniDrivesEachVersionCheck()
        {
            AutoUpdate autoUpdate = new AutoUpdate(basePath);
            Assert.True(autoUpdate.DownloadINI());
            IniFile ini = new IniFile(basePath + "CyvaTor.ini");
            Assert.Equal("1.0.0.0", ini.Read("AutoUpdateVersion", "Info"));

            ini.Write("Version", "99.0.0.0", "Info");
            Assert.True(autoUpdate.checkVersion());
            ini.Write("Version", "0.0.0.1", "Info");
            Assert.False(autoUpdate.checkVersion());

            File.Delete(programPath + "AutoUpdater.exe");
            // A missing AutoUpdater.exe gives true. Once DownloadFile has fetched it, the check
            // gives false until the INI asks for 1.0.0.1.
            Assert.True(autoUpdate.checkAutoUpdateVersion());
            autoUpdate.DownloadFile();
            Assert.False(autoUpdate.checkAutoUpdateVersion());
            ini.Write("AutoUpdateVersion", "1.0.0.1", "Info");
            Assert.True(autoUpdate.checkAutoUpdateVersion());

            File.Delete(programPath + "lang.ini");
            // A missing lang.ini or an older LangVersion gives true; copying the INI's own
            // LangVersion gives false.
            Assert.True(autoUpdate.checkLangVersion());
            new IniFile(programPath + "lang.ini").Write("LangVersion", "0.9.0.0", "Info");
            Assert.True(autoUpdate.checkLangVersion());
            new IniFile(programPath + "lang.ini").Write("LangVersion", ini.Read("LangVersion", "Info"), "Info");
            Assert.False(autoUpdate.checkLangVersion());
        }

        [Fact]
        public void DownloadINIFailsWhenTheServerDoesNotAnswer()
        {
            string config = Path.Combine(basePath, "down.config");
            File.WriteAllText(config, "<configuration><appSettings><add key=\"UpdateServerUrl\" value=\"http://127.0.0.1:9/\" /></appSettings></configuration>");
            // The configuration file is read per AppDomain, so only this domain sees
            // UpdateServerUrl pointed at an address where nothing answers.
            AppDomain domain = AppDomain.CreateDomain("down", null, new AppDomainSetup { ApplicationBase = programPath, ConfigurationFile = config });
            try
            {
                // IniDownload derives from MarshalByRefObject, so Run executes inside the new
                // domain and only its bool comes back.
                IniDownload download = (IniDownload)domain.CreateInstanceAndUnwrap(typeof(IniDownload).Assembly.FullName, typeof(IniDownload).FullName);
                Assert.False(download.Run(basePath));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public class IniDownload : MarshalByRefObject
        {
            public bool Run(string path)
            {
                return new AutoUpdate(path).DownloadINI();
            }
        }

        [Fact]
        public void SavedLanguageIsAppliedAtTheNextStart()
        {
            CultureInfo before = CultureInfo.CurrentUICulture;
            try
            {
                new LangHelper(basePath).LanguageSetting("fr");
                // Switching to "en" first means the assertions can only pass if GetLanguage
                // applied the saved "fr".
                CultureInfo.CurrentUICulture = new CultureInfo("en");
                LangHelper next = new LangHelper(basePath);
                next.GetLanguage();
                Assert.Equal("fr", CultureInfo.CurrentUICulture.Name);
                Assert.Equal("fr", next.current_ini_lang);
            }
            finally
            {
                CultureInfo.CurrentUICulture = before;
            }
        }
    }
}
