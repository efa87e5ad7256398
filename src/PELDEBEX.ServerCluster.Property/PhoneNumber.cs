/*
 * PhoneNumber keeps a telephone number split into country code, area code, local number and
 * extension, plus a label and two flags, on top of ObjectBase. Three read-only renderings join the
 * parts differently. FullNumber concatenates them bare, ToString adds parentheses and a dash for
 * seven-character local numbers, and FormattedFullNumber brackets only the country code. Equality
 * and hashing cover all seven stored properties after ObjectBase's checks, and only objects of the
 * same runtime type can be equal.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Property
{
    [Serializable]
    [Item("PhoneNumber", true)]
    [DataContract]
    public class PhoneNumber : ObjectBase, IEquatable<PhoneNumber>
    {
        #region Protected fields
        private string m_countryCode;
        private string m_areaCode;
        private string m_localNumber;
        private string m_extension;
        private string m_label;
        private bool m_isDefault;
        private bool m_isSupportSMS;
        #endregion

        #region Contructor/Distructor
        /// <summary>
        /// Starts the four number parts as empty strings rather than null; Label stays null and
        /// both flags false.
        /// </summary>
        public PhoneNumber()
        {
            CountryCode = String.Empty;
            AreaCode = String.Empty;
            LocalNumber = String.Empty;
            Extension = String.Empty;
        }

        /// <summary>
        /// The localMember argument fills LocalNumber and defaultType fills IsDefault; IsSupportSMS
        /// is left false.
        /// </summary>
        public PhoneNumber(string countryCode, string areaCode, string localMember, string extension, string label,
            bool defaultType)
        {
            CountryCode = countryCode;
            AreaCode = areaCode;
            LocalNumber = localMember;
            Extension = extension;
            Label = label;
            IsDefault = defaultType;
        }

        /// <summary>
        /// Leaves Label null and both flags false; any null argument is stored as given.
        /// </summary>
        public PhoneNumber(string countryCode, string areaCode, string localMember, string extension)
        {
            CountryCode = countryCode;
            AreaCode = areaCode;
            LocalNumber = localMember;
            Extension = extension;
        }
        #endregion

        #region Public properties
        [DataMember]
        [Field("CountryCode")]
        public string CountryCode
        {
            get
            {
                return m_countryCode;
            }
            set
            {
                m_countryCode = value;
            }
        }

        [DataMember]
        [Field("AreaCode")]
        public string AreaCode
        {
            get
            {
                return m_areaCode;
            }
            set
            {
                m_areaCode = value;
            }
        }

        [Field("LocalNumber")]
        [DataMember]
        public string LocalNumber
        {
            get
            {
                return m_localNumber;
            }
            set
            {
                m_localNumber = value;
            }
        }

        [Field("Extension")]
        [DataMember]
        public string Extension
        {
            get
            {
                return m_extension;
            }
            set
            {
                m_extension = value;
            }
        }

        [DataMember]
        [Field("Label")]
        public string Label
        {
            get
            {
                return m_label;
            }
            set
            {
                m_label = value;
            }
        }

        [DataMember]
        [Field("IsDefault")]
        public bool IsDefault
        {
            get
            {
                return m_isDefault;
            }
            set
            {
                m_isDefault = value;
            }
        }

        [Field("IsSupportSMS")]
        [DataMember]
        public bool IsSupportSMS
        {
            get
            {
                return m_isSupportSMS;
            }
            set
            {
                m_isSupportSMS = value;
            }
        }

        /// <summary>
        /// Joins the non-empty parts with no separators, putting an "x" before the extension. For
        /// example, country 1, area 555, local 1234567 and extension 89 give 15551234567x89. The
        /// IsNullOrEmpty test means a whitespace-only part is still appended, unlike in the two
        /// formatted outputs.
        /// </summary>
        public string FullNumber
        {
            get
            {
                var sb = new StringBuilder();
                if (!String.IsNullOrEmpty(CountryCode))
                {
                    sb.Append(CountryCode);
                }
                if (!String.IsNullOrEmpty(AreaCode))
                {
                    sb.Append(AreaCode);
                }
                if (!String.IsNullOrEmpty(LocalNumber))
                {
                    sb.Append(LocalNumber);
                }
                if (!String.IsNullOrEmpty(Extension))
                {
                    sb.Append("x");
                    sb.Append(Extension);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// The same example parts render as (+1) (555) 123-4567 x89. Parts that are null, empty or
        /// whitespace are skipped. A local number of exactly seven characters is split 3-4 with a
        /// dash, any other length is appended unchanged, and the extension gets a leading space.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            if (!String.IsNullOrWhiteSpace(CountryCode))
            {
                sb.Append("(+");
                sb.Append(CountryCode);
                sb.Append(") ");
            }
            if (!String.IsNullOrWhiteSpace(AreaCode))
            {
                sb.Append("(");
                sb.Append(AreaCode);
                sb.Append(") ");
            }
            if (!String.IsNullOrWhiteSpace(LocalNumber))
            {
                if (LocalNumber.Length == 7)
                {
                    sb.Append(LocalNumber.Substring(0, 3));
                    sb.Append("-");
                    sb.Append(LocalNumber.Substring(3, 4));
                }
                else
                {
                    sb.Append(LocalNumber);
                }
            }
            if (!String.IsNullOrWhiteSpace(Extension))
            {
                sb.Append(" x");
                sb.Append(Extension);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Brackets only the country code and joins area code and local number directly, so the
        /// example parts give (+1) 5551234567 x89.
        /// </summary>
        public string FormattedFullNumber
        {
            get
            {
                var sb = new StringBuilder();
                if (!String.IsNullOrWhiteSpace(CountryCode))
                {
                    sb.Append("(+");
                    sb.Append(CountryCode);
                    sb.Append(") ");
                }

                if (!String.IsNullOrWhiteSpace(AreaCode))
                {
                    sb.Append(AreaCode);
                }
                if (!String.IsNullOrWhiteSpace(LocalNumber))
                {
                    sb.Append(LocalNumber);
                }
                if (!String.IsNullOrWhiteSpace(Extension))
                {
                    sb.Append(" x");
                    sb.Append(Extension);
                }
                return sb.ToString();
            }
        }
        #endregion

        #region Equal/Hash/ToString

        /// <summary>
        /// Every part, Label and both flags must match ordinally. The same digits stored with a
        /// different label or SMS flag form a different PhoneNumber, and so do parts split
        /// differently, such as area 555 with local 1234567 against area 5551 with local 234567.
        /// </summary>
        public bool Equals(PhoneNumber other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return CountryCode == other.CountryCode && AreaCode == other.AreaCode && LocalNumber == other.LocalNumber && Extension == other.Extension && Label == other.Label && IsDefault == other.IsDefault && IsSupportSMS == other.IsSupportSMS;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            var other = (PhoneNumber)obj;

            return Equals(other);
        }

        /// <summary>
        /// The same 397 multiply-and-XOR chain over the seven fields Equals compares. A field
        /// hashed here but not compared in Equals would let equal numbers hash apart.
        /// </summary>
        public override int GetHashCode()
        {
            return (((((((base.GetHashCode() * 397 ^ CountryCode.GetObjectHashCode()) * 397 ^ AreaCode.GetObjectHashCode()) * 397 ^ LocalNumber.GetObjectHashCode()) * 397 ^ Extension.GetObjectHashCode()) * 397 ^ Label.GetObjectHashCode()) * 397 ^ IsDefault.GetHashCode())) * 397 ^ IsSupportSMS.GetHashCode();
        }

        /// <summary>
        /// Same reference (including both null) is true and exactly one null is false; otherwise
        /// Equals decides. The (object) casts keep the null test out of this overloaded operator.
        /// </summary>
        public static bool operator ==(PhoneNumber obj1, PhoneNumber obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneNumber obj1, PhoneNumber obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(PhoneNumber obj1, object obj2)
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

        public static bool operator !=(PhoneNumber obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Swapped so PhoneNumber's Equals is the one invoked.
        /// </summary>
        public static bool operator ==(object obj1, PhoneNumber obj2)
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

        public static bool operator !=(object obj1, PhoneNumber obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
    }
}
