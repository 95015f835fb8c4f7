/*
 * Maps a few fixed country or region names to representative coordinates.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelreDor
{
    class CountryLocationData
    {
        public class CountryLocation {
            public string Country { set; get; }
            public double Latitude { get; set; }
            public double Longitude { get; set; }
        }

        private List<CountryLocation> locations = new List<CountryLocation>
        {
            new CountryLocation{ Country = "France", Latitude = 48.8566 , Longitude = 2.3522 } ,
            new CountryLocation{ Country = "UK", Latitude = 51.5074, Longitude = -0.1278 },
            new CountryLocation{ Country = "Benelux", Latitude = 50.8743645, Longitude = 5.0677774 } ,
            new CountryLocation{ Country = "Fiji", Latitude = -18, Longitude = 178 } ,
            new CountryLocation{ Country = "New_Zealand", Latitude = -41, Longitude = 174 },
        };

        /// <summary>
        /// Exact, case-sensitive match against the table, so "New_Zealand" needs its underscore;
        /// unknown names return null.
        /// </summary>
        public CountryLocation QueryByCountryName(string countryName) {
            return locations.FirstOrDefault(x => x.Country == countryName);
        }
    }
}
