/*
 * Resolves the user's latitude and longitude and hands them to subscribers of SetCurrentLocation.
 * A position cached in Setting.ini is used when present; otherwise it asks a configured service
 * for the public IP address, looks that address up with a second configured service, and caches
 * the result in Setting.ini.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Net;
using Newtonsoft.Json;

namespace TelreDor
{
    class CLocation
    {
        public delegate void SetCurrentLocationEventHandler(double lat, double lon);
        public event SetCurrentLocationEventHandler SetCurrentLocation;
        private string ini_file = "Setting.ini";
        private string ApplicationBasePath;
        public CLocation(string path) {
            ApplicationBasePath = path;
        }

        public void GetLocationEvent()
        {
            try
            {
                IniFile MyIni = new IniFile(ApplicationBasePath + ini_file);

                string rLatitude = MyIni.Read("Lat", "Info");
                string rLongitude = MyIni.Read("Lon", "Info");

                double lat;
                double lon;

                // Either value missing triggers a new lookup; the "loc" field holds "lat,lon",
                // e.g. "48.85,2.35" gives 48.85 and 2.35, parsed with the invariant culture so the
                // dot is the decimal separator.
                if (rLatitude == "" || rLongitude == "") {
                    var ip = new WebClient().DownloadString(ConfigurationManager.AppSettings["IpAddressUrl"]);
                    var ipInfo = JsonConvert.DeserializeObject<Dictionary<object, object>>(new WebClient().DownloadString(ConfigurationManager.AppSettings["IpInfoUrl"] + ip));
                    var loc = ((string)ipInfo["loc"]).Split(',');
                    lat = double.Parse(loc[0], System.Globalization.CultureInfo.InvariantCulture);
                    lon = double.Parse(loc[1], System.Globalization.CultureInfo.InvariantCulture);

                    MyIni.Write("Lat", loc[0], "Info");
                    MyIni.Write("Lon", loc[1], "Info");
                } else { 
                    lat = double.Parse(rLatitude, System.Globalization.CultureInfo.InvariantCulture);
                    lon = double.Parse(rLongitude, System.Globalization.CultureInfo.InvariantCulture);
                }

                // Also reached from the cached branch; any failure above, including no subscriber,
                // ends in the catch, and then no location is reported.
                SetCurrentLocation(lat, lon);

            }
            catch (Exception e)
            {

            }
        }
    }
}
