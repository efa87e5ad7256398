/*
 * Holds one region of a country, linked to it by CountryId, with its fields written as XML
 * attributes; World looks regions up by Code, Name and CountryId.
 */
using System;
using System.Xml.Serialization;

namespace PELDEBEX.Utils.Web
{
    [Serializable]
    public class Region
    {
        private int id;
        private string regionId;
        private int countryId;
        private string name;
        private string code;
        private string aDM1Code;

        [XmlAttribute]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute]
        public string RegionId
        {
            get { return regionId; }
            set { regionId = value; }
        }

        [XmlAttribute]
        public int CountryId
        {
            get { return countryId; }
            set { countryId = value; }
        }

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        [XmlAttribute]
        public string ADM1Code
        {
            get { return aDM1Code; }
            set { aDM1Code = value; }
        }

        public Region() { }

        /// <summary>
        /// Reads five positional columns: id, country id, name, code, ADM1Code. RegionId has no
        /// column and stays null. Fewer than five columns throws IndexOutOfRangeException, and a
        /// non-numeric id or country id throws FormatException.
        /// </summary>
        public Region(string csv)
        {
            var array = csv.Split(',');

            Id = int.Parse(array[0]);
            CountryId = int.Parse(array[1]);
            Name = array[2];
            Code = array[3];
            ADM1Code = array[4];
        }
    }
}
