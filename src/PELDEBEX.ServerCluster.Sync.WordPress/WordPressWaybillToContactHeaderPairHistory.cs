/*
 * Serializable header pair specialising HeaderIdPair<long>, with no members declared in its body.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Serializable history entry that adds an OriginalId Guid and an Operation value to a header
    /// pair through IHistoryBase. The typed Equals compares the inherited pair state through the
    /// BaseHeaderIdPair&lt;Guid, long&gt; overload, then the two added fields. Equals(object) adds
    /// an exact runtime-type check, and every operator overload handles the same-reference and null
    /// cases before delegating to Equals.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressWaybillToContactHeaderPairHistory : WordPressWaybillToContactHeaderPair,
        IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }
        [DataMember]
        public AccessOperation Operation { get; set; }
        public bool Equals(WordPressWaybillToContactHeaderPairHistory other)
        {
            // The cast chooses the typed Equals of BaseHeaderIdPair<Guid, long>, so inherited
            // state is checked before the history fields.
            if (!base.Equals((BaseHeaderIdPair<Guid, long>) other))
            {
                return false;
            }
            // Guid == compares by value; the enum compares its underlying numbers.
            return OriginalId == other.OriginalId && Operation == other.Operation;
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
            if (obj.GetType() != GetType())
            {
                // A plain header pair never equals a history entry here, even with identical ids,
                // because the runtime types differ.
                return false;
            }
            var o = (WordPressWaybillToContactHeaderPairHistory) obj;
            return Equals(o);
        }
        public static bool operator ==(WordPressWaybillToContactHeaderPairHistory obj1,
            WordPressWaybillToContactHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object) obj1 == null || (object) obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressWaybillToContactHeaderPairHistory obj1,
            WordPressWaybillToContactHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(WordPressWaybillToContactHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object) obj2 == null)
            {
                // Reaching here with a null operand means the two differ, since two nulls were
                // already equal by ReferenceEquals.
                return false;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressWaybillToContactHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, WordPressWaybillToContactHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object) obj1 == null || obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, WordPressWaybillToContactHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }
        public override int GetHashCode()
        {
            // Builds on the parent hash, then OriginalId, then Operation, multiplying by 397
            // before each XOR. If those hashes were 1, 2 and 3: 397 ^ 2 = 399, 399 * 397 = 158403,
            // and 158403 ^ 3 = 158400.
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }
}
