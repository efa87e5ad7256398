/*
 * CurrencyHistory extends Currency with an OriginalId and an AccessOperation value, adding both to
 * equality and hashing on top of every Currency field. Its typed Equals runs the Currency
 * comparison first and then checks the two history fields. Equals(object) requires an exact
 * CurrencyHistory runtime type, and the operator overloads follow the same same-reference, null,
 * then Equals pattern as Currency.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property
{
    [Serializable]
    [DataContract]
    public class CurrencyHistory : Currency, IHistoryBase
    {
        #region Protected fields
        private Guid m_originalId;
        private AccessOperation m_operation;
        #endregion

        #region Public properties
        [DataMember]
        public Guid OriginalId
        {
            get
            {
                return m_originalId;
            }
            set
            {
                m_originalId = value;
            }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get
            {
                return m_operation;
            }
            set
            {
                m_operation = value;
            }
        }

        #endregion

        #region Equal/Hash/ToString

        /// <summary>
        /// Because other is a CurrencyHistory, base.Equals(other) binds to
        /// Currency.Equals(Currency). All Currency fields and ObjectBase's checks must therefore
        /// match before OriginalId and Operation are compared.
        /// </summary>
        public bool Equals(CurrencyHistory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        /// <summary>
        /// Overrides Currency's version; the cast after the exact type check cannot fail.
        /// </summary>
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

            var other = (CurrencyHistory)obj;

            return Equals(other);
        }

        public static bool operator ==(CurrencyHistory obj1, CurrencyHistory obj2)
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

        public static bool operator !=(CurrencyHistory obj1, CurrencyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(CurrencyHistory obj1, object obj2)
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

        public static bool operator !=(CurrencyHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Arguments are swapped so the CurrencyHistory operand's Equals decides; a null on either
        /// side that is not the same reference gives false.
        /// </summary>
        public static bool operator ==(object obj1, CurrencyHistory obj2)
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

        public static bool operator !=(object obj1, CurrencyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Continues the Currency hash with the same 397 multiply-and-XOR step for OriginalId and
        /// Operation, the two fields Equals adds.
        /// </summary>
        public override int GetHashCode()
        {
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }

        #endregion
    }
}
