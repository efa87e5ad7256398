/*
 * Currency holds a currency record on top of ObjectBase: country, name, code, symbol, two flags
 * (IsShow and IsDefault) and an order index. Equality compares values across all seven stored
 * fields. Equals(object) rejects null and any object whose runtime type differs, then hands off to
 * Equals(Currency). Equals(Currency) first defers to ObjectBase's own comparison and only then
 * compares the seven local properties. The three operator pairs route through those same Equals
 * methods, and GetHashCode folds the same seven properties onto the base hash, so equal instances
 * hash alike as long as the base keeps that contract.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Property
{
    [Serializable]
    [DataContract]
    [Item("Currency", false)]
    public class Currency : ObjectBase, IEquatable<Currency>, IDefault, IOrderIndex, IName
    {
        #region Protected fields
        private string m_country;
        private string m_currencyName;
        private string m_code;
        private string m_symbol;
        private bool m_isShow;
        private bool m_isDefault;
        private int m_orderIndex;
        #endregion

        #region Public properties
        [DataMember]
        [Field("Country")]
        public string Country
        {
            get
            {
                return m_country;
            }
            set
            {
                m_country = value;
            }
        }

        [Field("CurrencyName")]
        [DataMember]
        public string CurrencyName
        {
            get
            {
                return m_currencyName;
            }
            set
            {
                m_currencyName = value;
            }
        }

        [Field("Code")]
        [DataMember]
        public string Code
        {
            get
            {
                return m_code;
            }
            set
            {
                m_code = value;
            }
        }

        [Field("Symbol")]
        [DataMember]
        public string Symbol
        {
            get
            {
                return m_symbol;
            }
            set
            {
                m_symbol = value;
            }
        }

        [Field("IsShow")]
        [DataMember]
        public bool IsShow
        {
            get
            {
                return m_isShow;
            }
            set
            {
                m_isShow = value;
            }
        }

        [Field("IsDefault")]
        [DataMember]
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

        [Field("OrderIndex")]
        [DataMember]
        public int OrderIndex
        {
            get
            {
                return m_orderIndex;
            }
            set
            {
                m_orderIndex = value;
            }
        }

        #endregion

        #region Equal/Hash/ToString
        /// <summary>
        /// Returns Code, or an empty string when Code is null, so ToString never returns null here.
        /// </summary>
        public override string ToString()
        {
            return Code ?? "";
        }
        #endregion

        /// <summary>
        /// Reads through to CurrencyName; Name takes no part in Equals or GetHashCode.
        /// </summary>
        public string Name
        {
            get
            {
                return CurrencyName;
            }
            set
            {
            }
        }

        #region Equal/Hash/ToString

        /// <summary>
        /// The base comparison runs first, so fields held in ObjectBase gate the result. The local
        /// strings are compared with ==, which is ordinal and case-sensitive, so two codes
        /// differing only in letter case are unequal, while two null values count as equal.
        /// </summary>
        public bool Equals(Currency other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return Country == other.Country && CurrencyName == other.CurrencyName && Code == other.Code && Symbol == other.Symbol && IsShow == other.IsShow && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex;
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

            // An exact runtime type match rather than an "is" test: a CurrencyHistory with
            // identical currency fields is never equal to a plain Currency. This keeps Equals
            // symmetric across the hierarchy.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            var other = (Currency)obj;

            return Equals(other);
        }

        /// <summary>
        /// ReferenceEquals covers the same instance and the both-null case. The (object) casts in
        /// the null test keep the comparison from re-entering this overloaded operator and
        /// recursing.
        /// </summary>
        public static bool operator ==(Currency obj1, Currency obj2)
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

        public static bool operator !=(Currency obj1, Currency obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Taking object on one side lets a Currency be compared with a value typed as object
        /// through Currency's equality rather than plain reference comparison. The result comes
        /// from Equals(object), so any non-Currency operand yields false.
        /// </summary>
        public static bool operator ==(Currency obj1, object obj2)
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

        public static bool operator !=(Currency obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirror of the previous overload: the Currency operand's Equals does the work, with the
        /// object passed as its argument.
        /// </summary>
        public static bool operator ==(object obj1, Currency obj2)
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

        public static bool operator !=(object obj1, Currency obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Each step multiplies the running hash by 397 and XORs in the next field; * binds tighter
        /// than ^. For example, with a base hash of 1 and a Country hash of 2, the first step gives
        /// 397 ^ 2 = 399. Overflow wraps in C#'s default unchecked context. Only fields that Equals
        /// also compares may be hashed here, or equal currencies could hash apart.
        /// </summary>
        public override int GetHashCode()
        {
            return ((((((base.GetHashCode() * 397 ^ Country.GetObjectHashCode()) * 397 ^ CurrencyName.GetObjectHashCode()) * 397 ^ Code.GetObjectHashCode()) * 397 ^ Symbol.GetObjectHashCode()) * 397 ^ IsShow.GetHashCode()) * 397 ^ IsDefault.GetHashCode()) * 397 ^ OrderIndex.GetHashCode();
        }

        #endregion
    }
}
