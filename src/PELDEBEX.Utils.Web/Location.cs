/*
 * Holds a country code and a decimal-degree point, and measures great-circle distance between two
 * points in kilometres.
 */
using System;
using System.Xml.Serialization;

namespace PELDEBEX.Utils.Web
{
    [Serializable]
    public class Location
    {
        private string countryCode;
        private double latitude;
        private double longitude;

        [XmlAttribute]
        public string CountryCode
        {
            get { return countryCode; }
            set { countryCode = value; }
        }

        [XmlAttribute]
        public double Latitude
        {
            get { return latitude; }
            set { latitude = value; }
        }

        [XmlAttribute]
        public double Longitude
        {
            get { return longitude; }
            set { longitude = value; }
        }

        public double DistanceTo(Location location)
        {
            return GetDistanceLongLat(Latitude, Longitude, location.Latitude, location.Longitude);
        }

        /// <summary>
        /// Uses the spherical law of cosines: the cosine of the central angle comes from both
        /// latitudes and the longitude gap. The clamp keeps rounding from pushing it outside the
        /// domain of Acos, which would give NaN. The angle in degrees times 60 gives nautical
        /// miles, times 1.1515 statute miles, times 1.609344 kilometres, so one degree of latitude
        /// apart gives about 111.19 km.
        /// </summary>
        public static double GetDistanceLongLat(double lat1, double lon1, double lat2, double lon2)
        {
            double theta = lon1 - lon2;
            double dist = (Math.Sin(DegToRad(lat1)) * Math.Sin(DegToRad(lat2))) + (Math.Cos(DegToRad(lat1)) * Math.Cos(DegToRad(lat2)) * Math.Cos(DegToRad(theta)));
            dist = Math.Max(-1.0, Math.Min(1.0, dist));
            dist = RadToDeg(Math.Acos(dist)) * 60 * 1.1515 * 1.609344;
            return (dist);
        }

        public static double DegToRad(double deg)
        {
            return (deg * Math.PI / 180.0);
        }

        public static double RadToDeg(double rad)
        {
            return rad / Math.PI * 180.0;
        }
    }
}
