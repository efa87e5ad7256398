/*
 * Holds a currency code as a serializable, data-contract record on top of
 * JalneLixWordPressObject<WordPressCurrency>, and derives a history record that also keeps an
 * OriginalId and an AccessOperation. Both classes build value equality in layers. The typed Equals
 * checks the base state first and then its own fields, and Equals(object) demands an exact runtime
 * type before delegating. The == and != operators settle reference and null cases before calling
 * Equals, and GetHashCode folds each extra field into the base hash by multiplying by 397 and
 * XOR-ing.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [Object.Item("JalneLixWordPressCurrency", false)]
    [DataContract]
    public class JalneLixWordPressCurrency: JalneLixWordPressObject<WordPressCurrency>, IEquatable<JalneLixWordPressCurrency>
    {
        #region Private Fields

        private string _code;

        #endregion


        #region Mapped Properties

        /// <summary>
        /// Field("Code") and DataMember expose the same value to the object mapping and to
        /// data-contract serialization; the data-contract member name defaults to the property
        /// name, so renaming the property changes the serialized name.
        /// </summary>
        [Field("Code")]
        [DataMember]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        #endregion

        #region Implementation of IEquatable<JalneLixWordPressCurrency>

        public bool Equals(JalneLixWordPressCurrency other)
        {
            // Base state is checked first; Code from other is read only after the base comparison
            // has returned true.
            if (!base.Equals(other)) return false;

            return Code == other.Code;
        }


        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Exact type match rather than an is-check: a JalneLixWordPressCurrencyHistory passed
            // here is unequal even when its Code and base state match.
            if (obj.GetType() != GetType()) return false;
            var otherObj = (JalneLixWordPressCurrency) obj;
            return Equals(otherObj);
        }


        public static bool operator ==(JalneLixWordPressCurrency obj1, JalneLixWordPressCurrency obj2)
        {
            // Two nulls are equal because ReferenceEquals(null, null) is true; a single null
            // returns false, so Equals below is never handed null by this operator.
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }


        public static bool operator !=(JalneLixWordPressCurrency obj1, JalneLixWordPressCurrency obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(JalneLixWordPressCurrency obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // obj2 == null is a plain reference comparison, because the operators declared here
            // need an operand of this class and neither operand has that static type.
            if (ReferenceEquals(obj1, null) || obj2 == null) return false;
            return obj1.Equals(obj2);
        }


        public static bool operator !=(JalneLixWordPressCurrency obj1, object obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(object obj1, JalneLixWordPressCurrency obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || ReferenceEquals(obj2, null)) return false;
            return obj2.Equals(obj1);
        }


        public static bool operator !=(object obj1, JalneLixWordPressCurrency obj2)
        {
            return !(obj1 == obj2);
        }


        public override int GetHashCode()
        {
            unchecked
            {
                // Example: a base hash of 2 gives 2 * 397 = 794, which is then XOR-ed with the
                // hash of Code; unchecked lets large products wrap instead of throwing.
                return (base.GetHashCode()*397) ^ Code.GetObjectHashCode();
            }
        }

        #endregion
    }

    [Serializable]
    [DataContract]
    public class JalneLixWordPressCurrencyHistory: JalneLixWordPressCurrency, IHistoryBase
    {
        #region Private Fields

        private Guid _originalId;

        private AccessOperation _operation;

        #endregion

        #region Implementation of IHistoryBase

        [DataMember]
        public Guid OriginalId
        {
            get { return _originalId; }
            set { _originalId = value; }
        }


        [DataMember]
        public AccessOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        #endregion

        #region Equality

        public bool Equals(JalneLixWordPressCurrencyHistory other)
        {
            // base.Equals applies the currency comparison of base state and Code; the two history
            // fields are compared only when that passes.
            if (!base.Equals(other)) return false;

            return OriginalId == other.OriginalId
                   && Operation == other.Operation;
        }


        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // As in the base class, only an exact JalneLixWordPressCurrencyHistory can be equal
            // here, so a plain currency with the same Code is not.
            if (obj.GetType() != GetType()) return false;
            var otherObj = (JalneLixWordPressCurrencyHistory) obj;
            return Equals(otherObj);
        }


        public static bool operator ==(JalneLixWordPressCurrencyHistory obj1, JalneLixWordPressCurrencyHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }


        public static bool operator !=(JalneLixWordPressCurrencyHistory obj1, JalneLixWordPressCurrencyHistory obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(JalneLixWordPressCurrencyHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || obj2 == null) return false;
            return obj1.Equals(obj2);
        }


        public static bool operator !=(JalneLixWordPressCurrencyHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(object obj1, JalneLixWordPressCurrencyHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || ReferenceEquals(obj2, null)) return false;
            return obj2.Equals(obj1);
        }


        public static bool operator !=(object obj1, JalneLixWordPressCurrencyHistory obj2)
        {
            return !(obj1 == obj2);
        }


        public override int GetHashCode()
        {
            unchecked
            {
                // Extends the base hash twice: h = base * 397 ^ OriginalId hash, then h * 397 ^
                // Operation hash, wrapping on overflow inside unchecked.
                return (((base.GetHashCode()*397) ^ OriginalId.GetHashCode())*397) ^ Operation.GetHashCode();
            }
        }

        #endregion
    }
}
