/*
 * Holds one country record, its id plus fifteen text fields such as ISO codes, capital, currency
 * and population, all written as XML attributes. It is built either by the XML serializer through
 * the empty constructor and setters, or from one comma-separated line by the string constructor.
 * World keeps these in its Countries list and matches them by Name or by ISO2.
 */
using System;
using System.Xml.Serialization;

namespace PELDEBEX.Utils.Web
{
    [Serializable]
    public class Country
    {
        private int id;
        private string name;
        private string fipS104;
        private string isO2;
        private string isO3;
        private string isoN;
        private string internet;
        private string capital;
        private string mapReference;
        private string nationalitySingular;
        private string nationalityPlural;
        private string currency;
        private string currencyCode;
        private string population;
        private string title;
        private string comment;

        [XmlAttribute]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute]
        public string FIPS104
        {
            get { return fipS104; }
            set { fipS104 = value; }
        }

        [XmlAttribute]
        public string ISO2
        {
            get { return isO2; }
            set { isO2 = value; }
        }

        [XmlAttribute]
        public string ISO3
        {
            get { return isO3; }
            set { isO3 = value; }
        }

        [XmlAttribute]
        public string ISON
        {
            get { return isoN; }
            set { isoN = value; }
        }

        [XmlAttribute]
        public string Internet
        {
            get { return internet; }
            set { internet = value; }
        }

        [XmlAttribute]
        public string Capital
        {
            get { return capital; }
            set { capital = value; }
        }

        [XmlAttribute]
        public string MapReference
        {
            get { return mapReference; }
            set { mapReference = value; }
        }

        [XmlAttribute]
        public string NationalitySingular
        {
            get { return nationalitySingular; }
            set { nationalitySingular = value; }
        }

        [XmlAttribute]
        public string NationalityPlural
        {
            get { return nationalityPlural; }
            set { nationalityPlural = value; }
        }

        [XmlAttribute]
        public string Currency
        {
            get { return currency; }
            set { currency = value; }
        }

        [XmlAttribute]
        public string CurrencyCode
        {
            get { return currencyCode; }
            set { currencyCode = value; }
        }

        [XmlAttribute]
        public string Population
        {
            get { return population; }
            set { population = value; }
        }

        [XmlAttribute]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        [XmlAttribute]
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>
        /// Needed by XmlSerializer; Id starts at 0 and every other field starts null.
        /// </summary>
        public Country() { }

        public Country(string csv)
        {
            // Expects sixteen positional columns, indexes 0 to 15, in the same order as the
            // assignments below; a short line throws IndexOutOfRangeException when the first
            // missing column is read, so no object is returned, and a comma inside any value, for
            // instance a capital or comment, shifts all later columns.
            var array = csv.Split(',');

            // Only the id is parsed; a non-numeric first column throws FormatException.
            Id = int.Parse(array[0]);
            Name = array[1];
            FIPS104 = array[2];
            ISO2 = array[3];
            ISO3 = array[4];
            ISON = array[5];
            Internet = array[6];
            Capital = array[7];
            MapReference = array[8];
            NationalitySingular = array[9];
            NationalityPlural = array[10];
            Currency = array[11];
            CurrencyCode = array[12];
            // Population is kept as the raw column text, so empty or formatted values pass through
            // unchanged.
            Population =array[13];
            Title = array[14];
            Comment = array[15];
        }
    }
}
