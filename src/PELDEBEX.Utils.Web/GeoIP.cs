/*
 * Finds the machine's public IPv4 address and looks up where it is. ExternalIp asks an
 * address-echo service and pulls the first dotted quad out of the reply; GetLocation puts that
 * address into a query to a JSON geolocation service and turns the reply into a GeoLocation, whose
 * string properties hold the returned fields. Each call makes fresh blocking web requests, and
 * nothing is cached.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.Utils.Web
{
    [Serializable]
    public class GeoLocation
    {
        private string as_;
        private string city;
        private string country;
        private string countryCode;
        private string isp;
        private string lat;
        private string lon;
        private string org;
        private string query;
        private string region;
        private string regionName;
        private string status;
        private string timezone;
        private string zip;

        public string As
        {
            get { return as_; }
            set { as_ = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        public string CountryCode
        {
            get { return countryCode; }
            set { countryCode = value; }
        }

        public string Isp
        {
            get { return isp; }
            set { isp = value; }
        }

        public string Lat
        {
            get { return lat; }
            set { lat = value; }
        }

        public string Lon
        {
            get { return lon; }
            set { lon = value; }
        }

        public string Org
        {
            get { return org; }
            set { org = value; }
        }

        public string Query
        {
            get { return query; }
            set { query = value; }
        }

        public string Region
        {
            get { return region; }
            set { region = value; }
        }

        public string RegionName
        {
            get { return regionName; }
            set { regionName = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public string Timezone
        {
            get { return timezone; }
            set { timezone = value; }
        }

        public string Zip
        {
            get { return zip; }
            set { zip = value; }
        }
    }

    [Serializable]
    public class IpGeoLocation
    {
        public string ExternalIp
        {
            get
            {
                // Any failure, whether a network error or a reply with no IPv4 match (indexing an
                // empty match collection throws), is swallowed and reported as null.
                try
                {
                    var externalIpString = new WebClient().DownloadString("http://icanhazip.com/");
                    var extIP = new Regex(
                        @"\b((25[0-5]|2[0-4]\d|[01]?\d\d?)\.){3}" + "(25[0-5]|2[0-4]\\d|[01]?\\d\\d?)\\b"
                        ).Matches(externalIpString)[0].ToString();
                    return extIP;
                }
                catch
                {
                    return null;
                }
            }
        }

        public GeoLocation GetLocation()
        {
            // If ExternalIp is null the concatenation leaves the URL ending in /json/ with no
            // address.
            var strUrl = "http://ip-api.com/json/" + ExternalIp;
            var json = new WebClient().DownloadString(strUrl);
            return JsonUtils.FromJson<GeoLocation>(json);
        }
    }
}
