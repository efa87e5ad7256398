/*
 * Holds a postal address of up to four street lines plus city, state, zip, country, a label and a
 * default flag, all strings. Each property carries [DataMember], so data-contract serialization
 * works through the properties, not the private fields. Two addresses are equal when all ten
 * fields match under EquatableUtils.EqualTo, and GetHashCode folds the same ten fields in the same
 * order. The overloaded == and != operators, including the overloads taking object on either side,
 * settle reference and null cases first and then delegate to Equals, so operator and method
 * comparisons give the same answer.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressPostAddress
    {
        private string _label;
        [DataMember]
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

        private string _street1;
        [DataMember]
        public string Street1
        {
            get
            {
                return _street1;
            }
            set
            {
                _street1 = value;
            }
        }

        private string _street2;
        [DataMember]
        public string Street2
        {
            get
            {
                return _street2;
            }
            set
            {
                _street2 = value;
            }
        }

        private string _street3;
        [DataMember]
        public string Street3
        {
            get
            {
                return _street3;
            }
            set
            {
                _street3 = value;
            }
        }

        private string _street4;
        [DataMember]
        public string Street4
        {
            get
            {
                return _street4;
            }
            set
            {
                _street4 = value;
            }
        }

        private string _city;
        [DataMember]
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
        [DataMember]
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
        [DataMember]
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
        [DataMember]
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

        private string _isDefault;
        [DataMember]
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

        /// <summary>
        /// This typed overload does no runtime type check, so a subclass instance passed here
        /// directly is compared by fields alone. The `other == null` test binds to the
        /// (WordPressPostAddress, WordPressPostAddress) operator, which returns false on a null
        /// operand before it ever calls Equals, so it does not recurse.
        /// </summary>
        public bool Equals(WordPressPostAddress other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }

            // The fields are compared in this order with &&, so the first mismatching field ends
            // the comparison and the later fields are not examined.
            return
                EquatableUtils.EqualTo(Label, other.Label) &&
                EquatableUtils.EqualTo(Street1, other.Street1) &&
                EquatableUtils.EqualTo(Street2, other.Street2) &&
                EquatableUtils.EqualTo(Street3, other.Street3) &&
                EquatableUtils.EqualTo(Street4, other.Street4) &&
                EquatableUtils.EqualTo(City, other.City) &&
                EquatableUtils.EqualTo(State, other.State) &&
                EquatableUtils.EqualTo(Zip, other.Zip) &&
                EquatableUtils.EqualTo(Country, other.Country) &&
                EquatableUtils.EqualTo(IsDefault, other.IsDefault)
                ;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // An exact type match is required, so an instance of a derived class never equals a
            // plain WordPressPostAddress through this path, even when every field matches.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WordPressPostAddress)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressPostAddress obj1, WordPressPostAddress obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The casts to object force reference comparison with null; without them this line
            // would call this same operator again and recurse without end.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressPostAddress obj1, WordPressPostAddress obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The right operand is typed object, so obj1.Equals(obj2) reaches the Equals(object)
        /// override, and any non-address value fails its type check and yields false.
        /// </summary>
        public static bool operator ==(WordPressPostAddress obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressPostAddress obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// This mirror overload calls obj2.Equals(obj1), so an object-typed left operand compares
        /// the same way as in the overload above.
        /// </summary>
        public static bool operator ==(object obj1, WordPressPostAddress obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressPostAddress obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The hash starts from Label and passes the running result into each later call, covering
        /// the same ten fields as Equals. Adding a field to one method without the other would
        /// break the rule that equal addresses must hash equally.
        /// </summary>
        public override int GetHashCode()
        {
            var result = EquatableUtils.GetObjectHashCode(Label);
            result = EquatableUtils.GetObjectHashCode(Street1, result);
            result = EquatableUtils.GetObjectHashCode(Street2, result);
            result = EquatableUtils.GetObjectHashCode(Street3, result);
            result = EquatableUtils.GetObjectHashCode(Street4, result);
            result = EquatableUtils.GetObjectHashCode(City, result);
            result = EquatableUtils.GetObjectHashCode(State, result);
            result = EquatableUtils.GetObjectHashCode(Zip, result);
            result = EquatableUtils.GetObjectHashCode(Country, result);
            result = EquatableUtils.GetObjectHashCode(IsDefault, result);
            return result;
        }
    }
}
