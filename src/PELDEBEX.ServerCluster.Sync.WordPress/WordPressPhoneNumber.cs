/*
 * Holds one labelled phone number split into country, area, number and extension strings, marked
 * serializable, with no logic beyond plain get/set storage. The constructor sets Country, Area,
 * Number and Extension to empty strings, so those four read as "" rather than null until assigned,
 * while Label and IsDefault stay null.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    public class WordPressPhoneNumber
    {
        /// <summary>
        /// Only these four parts get an empty default; code that reads Label or IsDefault on a
        /// fresh instance must handle null.
        /// </summary>
        public WordPressPhoneNumber()
        {
            Country = "";
            Area = "";
            Number = "";
            Extension = "";
        }

        private string _label;
        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        private string _country;
        public string Country
        {
            get
            {
                return _country;
            }
            set
            {
                _country = value;
            }
        }

        private string _area;
        public string Area
        {
            get
            {
                return _area;
            }
            set
            {
                _area = value;
            }
        }

        private string _number;
        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }

        private string _extension;
        public string Extension
        {
            get
            {
                return _extension;
            }
            set
            {
                _extension = value;
            }
        }

        /// <summary>
        /// IsDefault is a string rather than a bool, and nothing here parses it, so whatever text
        /// is assigned is stored and returned as is.
        /// </summary>
        private string _isDefault;
        public string IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                _isDefault = value;
            }
        }
    }
}
