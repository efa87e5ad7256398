/*
 * Describes one postal address as a [Serializable] set of strings plus an IsDefault flag. Binary
 * serialization under that attribute writes every private field, including the backing fields
 * below. Unlike the job agent's five-line address blocks, the street here is a single Address
 * string. Every property is a bare get/set, so null or empty values are stored as given.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Serializable]
    public class QuickBooksPostAddress
    {
        /// <summary>
        /// Id is a free string. The class does not check it for uniqueness, and it stays null until
        /// assigned.
        /// </summary>
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _addressName;
        public string AddressName
        {
            get
            {
                return _addressName;
            }

            set
            {
                _addressName = value;
            }
        }
        private string _address;
        public string Address
        {
            get
            {
                return _address;
            }

            set
            {
                _address = value;
            }
        }
        private string _city;
        public string City
        {
            get
            {
                return _city;
            }

            set
            {
                _city = value;
            }
        }
        private string _state;
        public string State
        {
            get
            {
                return _state;
            }

            set
            {
                _state = value;
            }
        }
        private string _zip;
        public string Zip
        {
            get
            {
                return _zip;
            }

            set
            {
                _zip = value;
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
        private string _note;
        public string Note
        {
            get
            {
                return _note;
            }

            set
            {
                _note = value;
            }
        }
        /// <summary>
        /// IsDefault is false until set. This class cannot see other addresses, so nothing here
        /// stops several addresses in one list from all being marked as the default.
        /// </summary>
        private bool _isDefault;
        public bool IsDefault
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
