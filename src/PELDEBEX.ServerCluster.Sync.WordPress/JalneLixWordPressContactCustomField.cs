/*
 * Defines a synced custom-field record: the data it inherits from JalneLixWordPressObject over
 * WordPressCustomField, plus a field name, with value equality. The typed Equals checks the base
 * data first and then compares FieldName. The object overload of Equals and all six operators lead
 * into that typed method. GetHashCode folds FieldName into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [Item("JalneLixWordPressContactCustomField", false)]
    [DataContract]
    public class JalneLixWordPressContactCustomField : JalneLixWordPressObject<WordPressCustomField>, IEquatable<JalneLixWordPressContactCustomField>
    {
        private string _fieldName;

        [DataMember]
        [Field("FieldName")]
        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        /// <summary>
        /// Inherited state must match first, so two records with the same FieldName but different
        /// base data are unequal. FieldName is compared with string ==, which is ordinal and
        /// case-sensitive, and two null names count as equal.
        /// </summary>
        public bool Equals(JalneLixWordPressContactCustomField other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return FieldName == other.FieldName;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null) return false;
            // Requiring the exact runtime type keeps equality symmetric: a derived instance never
            // equals an instance of this class, even when every shared field matches.
            if (obj.GetType() != this.GetType()) return false;

            JalneLixWordPressContactCustomField other = (JalneLixWordPressContactCustomField)obj;
            return Equals(other);
        }

        public static bool operator ==(JalneLixWordPressContactCustomField obj1, JalneLixWordPressContactCustomField obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // The casts to object force a reference comparison with null; without them the check
            // would call this same operator and recurse.
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressContactCustomField obj1, JalneLixWordPressContactCustomField obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The mixed overloads let a comparison against a value typed as object use Equals instead
        /// of plain reference equality. Equals(object) still rejects any operand whose runtime type
        /// differs.
        /// </summary>
        public static bool operator ==(JalneLixWordPressContactCustomField obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressContactCustomField obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressContactCustomField obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressContactCustomField obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// unchecked lets the multiply wrap on overflow instead of throwing in a checked build.
        /// Each step multiplies the running value by 397 and XORs in the next field, so a base hash
        /// of 1 and a FieldName hash of 0 give 397.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(FieldName);

                return hashCode;
            }
        }
    }
}
