/*
 * Holds the component versions read from a connected device's System\device.txt.
 */
using System;
using System.IO;

namespace TelreDor
{
    public class DeviceData
    {
        public string OSVer { get; set; }
        public string BootloaderVer { get; set; }
        public string Uuid  { get; set; }
        public string DeviceLangVer { get; set; }
        public string Capability { get; set; }
        public string NotificationLangVer { get; set; }
        public string TimezoneVer { get; set; }
        public string BluetoothVer { get; set; }
        public string Model { get; set; }
        public string Version { get; set; }

        public void ClearDeviceData() {
            OSVer = "";
            BootloaderVer = "";
            Uuid = "";
            DeviceLangVer = "";
            Capability = "";
            NotificationLangVer = "";
            TimezoneVer = "";
            BluetoothVer = "";
            Model = "";
            Version = "";
        }

        public string GetVersion()
        {
            // Joins the six component versions in a fixed order, e.g. "R12", "R3", "5", "7", "2",
            // "4" give "R12.R3.5.7.2.4".
            return OSVer + "." + BootloaderVer + "." + DeviceLangVer + "." + BluetoothVer + "." + TimezoneVer + "." + NotificationLangVer;
        }

        /// <summary>
        /// driveDevice must end with a separator so that "System\\device.txt" joins onto it; when
        /// the file is missing this returns false and leaves the earlier values as they were.
        /// </summary>
        public bool GetDeviceInfo(string driveDevice)
        {
            bool success = false;
            string TargetFilePath = driveDevice + "System\\device.txt";
            // Check if device.txt is exist or not
            if (File.Exists(TargetFilePath) == true)
            {
                IniFile MyIni = new IniFile(TargetFilePath);

                // Each value comes from its own INI section, e.g. the OS version is the Version
                // key of the OS section.
                Model = MyIni.Read("Model", "MODEL");

                Uuid = MyIni.Read("UUID", "UUID");

                OSVer = MyIni.Read("Version", "OS");
                BootloaderVer = MyIni.Read("Version", "BootLoader");
                DeviceLangVer = MyIni.Read("Version", "DeviceLang");
                BluetoothVer = MyIni.Read("Version", "Bluetooth");
                TimezoneVer = MyIni.Read("Version", "TimeZone");
                NotificationLangVer = MyIni.Read("Version", "NotificationLang"); 
                Version = GetVersion();
                success = true;
            }

            return success;
        }
    }
    
}
