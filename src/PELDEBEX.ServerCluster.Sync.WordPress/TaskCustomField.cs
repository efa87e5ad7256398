/*
 * Declares the serializable types for syncing task custom fields: a named JalneLixWordPressObject
 * wrapper, a header pair keyed by Int64, its history variant, and a sync header carrying Name and
 * Type. The wrapper and the history pair share one equality pattern. The typed Equals compares
 * inherited state and then the type's own fields, Equals(object) requires the exact runtime type,
 * and the == and != overloads reduce to those calls. The plain header pair and the sync header
 * define no equality of their own and use their bases'.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Item("JalneLixWordPressTaskCustomField", IsSystem = false)]
    [DataContract]
    [Serializable]
    public class JalneLixWordPressTaskCustomField : JalneLixWordPressObject<WordPressCustomField>, IEquatable<JalneLixWordPressTaskCustomField>
    {
        [Field("FieldName")]
        [DataMember]
        public string FieldName { get; set; }

        public bool Equals(JalneLixWordPressTaskCustomField other)
        {
            if (!base.Equals(other)) return false;

            // FieldName is compared with string equality, which is ordinal and treats two nulls as
            // equal.
            if (FieldName != other.FieldName) return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this) return true;
            if (obj == null) return false;
            if (obj.GetType() != GetType()) return false;

            var other = (JalneLixWordPressTaskCustomField)obj;
            return Equals(other);

        }
        public static bool operator ==(JalneLixWordPressTaskCustomField obj1, JalneLixWordPressTaskCustomField obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            // Casting to object turns these tests into reference checks. Without the cast, the
            // null test would call this operator again and recurse without end.
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixWordPressTaskCustomField obj1, JalneLixWordPressTaskCustomField obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(JalneLixWordPressTaskCustomField obj1, object obj2)
        {
            if ((object)obj1 == obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixWordPressTaskCustomField obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, JalneLixWordPressTaskCustomField obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            // The call is made on obj2, which the check above proved non-null. Because obj1 is
            // typed as object, the call resolves to Equals(object), so the exact type check
            // applies.
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, JalneLixWordPressTaskCustomField obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // In the default unchecked context the multiply wraps instead of throwing. For
            // example, a base hash of 1 and a FieldName hash of 2 give 1*397 ^ 2 = 399.
            return base.GetHashCode() * 397
                   ^ EquatableUtils.GetObjectHashCode(FieldName);
        }
    }

    [Item("WordPressTaskCustomFieldHeaderPair", IsSystem = false)]
    [DataContract]
    [Serializable]
    public class WordPressTaskCustomFieldHeaderPair : HeaderIdPair<System.Int64>
    {
    }

    /// <summary>
    /// Extends the header pair with the two IHistoryBase members, and both of them take part in
    /// equality and hashing.
    /// </summary>
    [DataContract]
    [Serializable]
    public class WordPressTaskCustomFieldHeaderPairHistory : WordPressTaskCustomFieldHeaderPair, IHistoryBase
    {
        [DataMember]
        public System.Guid OriginalId { get; set; }
        [DataMember]
        public PELDEBEX.ServerCluster.Object.AccessOperation Operation
        {
            get;
            set;
        }

        public bool Equals(WordPressTaskCustomFieldHeaderPairHistory other)
        {
            // The argument is typed as BaseHeaderIdPair<Guid, Int64> for the base call, so the
            // inherited pair fields are compared before OriginalId and Operation.
            if (!base.Equals((PELDEBEX.ServerCluster.Sync.BaseHeaderIdPair<System.Guid, System.Int64>)other)) return false;

            if (OriginalId != other.OriginalId) return false;
            if (Operation != other.Operation) return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this) return true;
            if (obj == null) return false;
            if (obj.GetType() != GetType()) return false;

            var other = (WordPressTaskCustomFieldHeaderPairHistory)obj;
            return Equals(other);

        }
        public static bool operator ==(WordPressTaskCustomFieldHeaderPairHistory obj1, WordPressTaskCustomFieldHeaderPairHistory obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressTaskCustomFieldHeaderPairHistory obj1, WordPressTaskCustomFieldHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(WordPressTaskCustomFieldHeaderPairHistory obj1, object obj2)
        {
            if ((object)obj1 == obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressTaskCustomFieldHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, WordPressTaskCustomFieldHeaderPairHistory obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, WordPressTaskCustomFieldHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Only the base hash is multiplied by 397. The OriginalId and Operation hashes are
            // XORed in without weighting, so their order does not affect the result.
            return base.GetHashCode() * 397
                   ^ OriginalId.GetHashCode()
                   ^ Operation.GetHashCode();
        }
    }

    /// <summary>
    /// Sync header for a custom field that adds Name and Type to LongIdSyncHeader, with equality
    /// and hashing inherited unchanged.
    /// </summary>
    [DataContract]
    [Serializable]
    public class WordPressTaskCustomFieldSyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public System.String Name { get; set; } 

        [DataMember]
        public System.String Type { get; set; }
    }
}
