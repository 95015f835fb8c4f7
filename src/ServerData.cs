/*
 * Holds the model plus a version, name and size for six firmware parts, all read from a folder's
 * release.ini. GetServerInfo fills them, ClearDeviceData resets them, and GetVersion joins the six
 * versions with dots in a fixed order: OS, BootLoader, DeviceLang, Bluetooth, TimeZone,
 * NotificationLang. Versions 1 through 6 in that order give "1.2.3.4.5.6". Capability is only ever
 * cleared here, never read from the file.
 */
using System;
using System.IO;

namespace TelreDor

{
    internal class ServerData
    {
        public string OSVer { get; set; }

        public string BootloaderVer { get; set; }

        public string DevicelangVer { get; set; }

        public string Capability { get; set; }

        public string NotificationLangVer { get; set; }

        public string TimezoneVer { get; set; }

        public string BluetoothVer { get; set; }

        public string Model { get; set; }

        public string OSName { get; set; }

        public string BootloaderName { get; set; }

        public string DevicelangName { get; set; }

        public string BluetoothName { get; set; }

        public string TimezoneName { get; set; }

        public string NotificationLangName { get; set; }

        public long OSSize { get; set; }

        public long BootloaderSize { get; set; }

        public long DevicelangSize { get; set; }

        public long BluetoothSize { get; set; }

        public long TimezoneSize { get; set; }

        public long NotificationLangSize { get; set; }

        public string Version { get; set; }

        public void ClearDeviceData()
        {
            OSVer = "";
            BootloaderVer = "";
            DevicelangVer = "";
            Capability = "";
            NotificationLangVer = "";
            TimezoneVer = "";
            BluetoothVer = "";
            Model = "";
            OSName = "";
            BootloaderName = "";
            DevicelangName = "";
            BluetoothName = "";
            TimezoneName = "";
            NotificationLangName = "";
            OSSize = 0;
            BootloaderSize = 0;
            DevicelangSize = 0;
            BluetoothSize = 0;
            TimezoneSize = 0;
            NotificationLangSize = 0;
            Version = "";
        }

        public string GetVersion()
        {
            // The order here differs from the property order: Bluetooth comes before TimeZone and
            // NotificationLang.
            return OSVer + "." + BootloaderVer + "." + DevicelangVer + "." + BluetoothVer + "." + TimezoneVer + "." + NotificationLangVer;
        }

        /// <summary>
        /// path gets "\\release.ini" appended, so it should have no trailing separator. A missing
        /// file returns false and leaves every field unchanged.
        /// </summary>
        public bool GetServerInfo(String path)
        {
            bool result = false;
            string releaseIniPath = path + "\\release.ini";
            if (File.Exists(releaseIniPath))
            {
                IniFile iniFile = new IniFile(releaseIniPath);
                Model = iniFile.Read("Model", "MODEL");
                OSVer = iniFile.Read("Version", "OS");
                BootloaderVer = iniFile.Read("Version", "BootLoader");
                DevicelangVer = iniFile.Read("Version", "DeviceLang");
                BluetoothVer = iniFile.Read("Version", "Bluetooth");
                TimezoneVer = iniFile.Read("Version", "TimeZone");
                NotificationLangVer = iniFile.Read("Version", "NotificationLang");
                OSName = iniFile.Read("Name", "OS");
                BootloaderName = iniFile.Read("Name", "BootLoader");
                DevicelangName = iniFile.Read("Name", "DeviceLang");
                BluetoothName = iniFile.Read("Name", "Bluetooth");
                TimezoneName = iniFile.Read("Name", "TimeZone");
                NotificationLangName = iniFile.Read("Name", "NotificationLang");
                // Each size must parse as a non-negative integer up to 4294967295. Otherwise the
                // exception propagates, and the fields already set keep their new values.
                OSSize = uint.Parse(iniFile.Read("Size", "OS"));
                BootloaderSize = uint.Parse(iniFile.Read("Size", "BootLoader"));
                DevicelangSize = uint.Parse(iniFile.Read("Size", "DeviceLang"));
                BluetoothSize = uint.Parse(iniFile.Read("Size", "Bluetooth"));
                TimezoneSize = uint.Parse(iniFile.Read("Size", "TimeZone"));
                NotificationLangSize = uint.Parse(iniFile.Read("Size", "NotificationLang"));
                // Computed only after all six versions are read.
                Version = GetVersion();
                result = true;
            }
            return result;
        }
    }
}
