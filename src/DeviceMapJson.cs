/*
 * Downloads the device map table and looks up map data URLs in it. The nested classes mirror the
 * JSON, whose lowercase keys match the property names. A device entry holds version ranges, each
 * giving a region URL and a pool URL.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.IO;

namespace TelreDor
{
    class DeviceMapJson
    {
        public class Rule
        {
            public int min { get; set; }
            public int max { get; set; }
            public string url_region { get; set; }
            public string url_pool { get; set; }
        }

        public class Info
        {
            public string deviceName { get; set; }
            public List<Rule> rule { get; set; }
        }

        public class Meta
        {
            public string date { get; set; }
            public string ver { get; set; }
        }

        public class Root
        {
            public Meta meta { get; set; }
            public List<Info> info { get; set; }
        }

        public Root myDeserializedClass;

        string DeviceMapTableURL = ConfigurationManager.AppSettings["UpdateServerUrl"] + "telredor_win/Release/DeviceMapTable.json";
        string DeviceMapTableJson = "MapDoc\\DeviceMapTable.json";
        /// <summary>
        /// Starts with an empty table so that GetMapdataURL returns an empty string before any
        /// download.
        /// </summary>
        public DeviceMapJson()
        {
            myDeserializedClass = new Root();
            myDeserializedClass.meta = new Meta();
            myDeserializedClass.info = new List<Info>();
        }

        /// <summary>
        /// path must end with a separator and its MapDoc folder must already exist; the saved file
        /// is read back and replaces the whole table.
        /// </summary>
        public void DownloadJsonFile(string path) {
            DownloaderHelp DownloaderHelper = new DownloaderHelp();
            string downloadPath = path + DeviceMapTableJson;
            DownloaderHelper.DownloadFile(DeviceMapTableURL, downloadPath);
            string json = File.ReadAllText(downloadPath);

            myDeserializedClass = JsonSerializer.Deserialize<Root>(json);
        }

        /// <summary>
        /// Takes the first entry for the device, then the first rule with min &lt; version &lt;=
        /// max: a rule from 10 to 20 matches 11 through 20 but not 10; type 0 returns the region
        /// URL and any other value the pool URL, and the result is empty when nothing matches.
        /// </summary>
        internal string GetMapdataURL(string deviceName, int version, int type)
        {
            var information = myDeserializedClass.info.FirstOrDefault(x => x.deviceName == deviceName);

            string url = "";

            if (information != null)
            {
                foreach (var rule in information.rule)
                {
                    if (rule.min < version && rule.max >= version)
                    {
                        if (type == 0)
                        {
                            url = rule.url_region;
                        }
                        else
                        {
                            url = rule.url_pool;
                        }
                        break;
                    }
                }
            }
            return url;
        }
    }
}
