/*
 * Keeps the UI language in Setting.ini through IniFile, under the name "Lang" and "Info", and
 * applies it to CultureInfo.CurrentUICulture. Resource strings fetched later through
 * ResourceManager then come in that culture. GetLanguage or GetIniLanguage loads the stored choice
 * at startup, and LanguageSetting stores and applies a new one.
 */
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using TelreDor.Properties;

namespace TelreDor
{
    class LangHelper
    {
        private string ApplicationBasePath;
        /// <summary>
        /// Each of the 18 rows pairs a display label (column 0) with a .NET culture name (column
        /// 1).
        /// </summary>
        public string[,] SupportLangList = new string[,] { { "English", "en" },{ "Germany",  "de" },{ "French",   "fr" },
                                                  { "Netherlands", "nl" }, { "Italy",    "it" }, { "Spain",    "es" },{ "South Korea",   "ko" },
                                                  { "Portugal",    "pt" },{ "Norway",  "nb" },    { "Japan",   "ja" },{ "China",   "zh-Hans" },{ "Taiwan",    "zh-Hant" },
                                                  { "Thailand",   "th" },   { "Poland", "pl" },    { "Hungary", "hu" },{ "Romania", "ro" },{ "Czech Republic", "cs" },
                                                  { "Slovakia",  "sk" }};
        private string ini_file = "Setting.ini";
        public string current_ini_lang = "en";
        public LangHelper(string path)
        {
            ApplicationBasePath = path;
        }
        private void ChangeLanguage(string lang)
        {
        }
        public void GetIniLanguage()
        {
            // ApplicationBasePath is joined to the file name with no separator, so it has to end
            // with one.
            IniFile myIni = new IniFile(ApplicationBasePath + ini_file);
            current_ini_lang = myIni.Read("Lang", "Info");
            // A missing or empty setting falls back to English, so the CultureInfo constructor
            // below always gets a name.
            if (current_ini_lang == "")
            {
                current_ini_lang = "en";
            }
            // The CultureInfo constructor throws CultureNotFoundException for a name it doesn't
            // know, so a bad value in the ini file stops startup here.
            CultureInfo.CurrentUICulture = new CultureInfo(current_ini_lang);
        }
        public void GetLanguage()
        {
            GetIniLanguage();
        }
        public void LanguageSetting(string lang)
        {
            // The choice is written to the ini file before it is applied, so the next launch
            // restores it through GetIniLanguage.
            IniFile myIni = new IniFile(ApplicationBasePath + ini_file);
            myIni.Write("Lang", lang, "Info");
            current_ini_lang = lang;
            CultureInfo.CurrentUICulture = new CultureInfo(lang); 
        }
        /* 返回指定的Resources的值 */
        public string ResourceGetString(string name)
        {
            // A new ResourceManager is built on each call. The lookup uses the current UI culture
            // and falls back to the neutral resources. GetString returns null when no culture has
            // the name.
            ResourceManager resManager = new ResourceManager(typeof(Resources)); 
            return resManager.GetString(name);            
        }
    }
}
