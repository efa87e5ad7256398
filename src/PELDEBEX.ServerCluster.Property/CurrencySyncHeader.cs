/*
 * CurrencySyncHeader adds a currency Code to GuidIdSyncHeader and folds that code into equality
 * and hashing. Equals(CurrencySyncHeader) defers to the base comparison first and then compares
 * Code ordinally and case-sensitively. Equals(object) admits only objects of the identical runtime
 * type. Every == and != overload funnels into these Equals methods after handling same-reference
 * and null operands.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Property
{
    [Serializable]
    [DataContract]
    public class CurrencySyncHeader : GuidIdSyncHeader
    {
        #region Protected fields

        private string m_code;
        #endregion

        #region Public properties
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

        #endregion

        #region Equal/Hash/ToString

        /// <summary>
        /// A null Code matches only another null Code, since string == treats two nulls as equal
        /// and a null against any text as unequal.
        /// </summary>
        public bool Equals(CurrencySyncHeader other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return Code == other.Code;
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

            var other = (CurrencySyncHeader)obj;

            return Equals(other);
        }

        public static bool operator ==(CurrencySyncHeader obj1, CurrencySyncHeader obj2)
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

        public static bool operator !=(CurrencySyncHeader obj1, CurrencySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(CurrencySyncHeader obj1, object obj2)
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

        public static bool operator !=(CurrencySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Parameters are swapped so the CurrencySyncHeader operand's Equals decides.
        /// </summary>
        public static bool operator ==(object obj1, CurrencySyncHeader obj2)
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

        public static bool operator !=(object obj1, CurrencySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Base hash times 397, XOR the Code hash. Equal headers hash alike as long as the base
            // hash follows the base Equals.
            return base.GetHashCode() * 397 ^ Code.GetObjectHashCode();
        }

        #endregion
    }
}
