/*
 * Holds one city record with numeric ids and text fields, all written as XML attributes. The XML
 * serializer builds it through the empty constructor and the property setters, while the string
 * constructor fills it from one comma-separated line; World keeps these records in its Cities list
 * and filters them by RegionID.
 */
using System;
using System.Xml.Serialization;

namespace PELDEBEX.Utils.Web
{
    [Serializable]
    public class City
    {
        private int id;
        private int countryID;
        private int regionID;
        private string name;
        private string latitude;
        private string longitude;
        private string timeZone;
        private string dmaId;
        private string code;

        [XmlAttribute]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute]
        public int CountryID
        {
            get { return countryID; }
            set { countryID = value; }
        }

        [XmlAttribute]
        public int RegionID
        {
            get { return regionID; }
            set { regionID = value; }
        }

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute]
        public string Latitude
        {
            get { return latitude; }
            set { latitude = value; }
        }

        [XmlAttribute]
        public string Longitude
        {
            get { return longitude; }
            set { longitude = value; }
        }

        [XmlAttribute]
        public string TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }

        [XmlAttribute]
        public string DmaId
        {
            get { return dmaId; }
            set { dmaId = value; }
        }

        [XmlAttribute]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// Used by XmlSerializer, which needs a public parameterless constructor; every field
        /// starts at 0 or null.
        /// </summary>
        public City() { }

        public City(string csv)
        {
            // Columns are positional: 0 id, 1 country id, 2 region id, 3 name, 4 latitude, 5
            // longitude, 6 time zone, 7 DmaId, 8 Code. Fewer than nine columns throws
            // IndexOutOfRangeException, extra ones are ignored, a non-numeric id throws
            // FormatException, and a comma inside a name shifts every later column.
            var array = csv.Split(',');

            Id = int.Parse(array[0]);
            CountryID = int.Parse(array[1]);
            RegionID = int.Parse(array[2]);
            Name = array[3];
            Latitude = array[4];
            Longitude = array[5];
            TimeZone = array[6];
            DmaId = array[7];
            Code =array[8];
        }
    }
}
