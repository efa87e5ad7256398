/*
 * Two serializable records with field-by-field equality. One links a contact id to a waybill id on
 * top of a generic base object, and a subclass adds an OriginalId Guid and an Operation value
 * through IHistoryBase. Each typed Equals first calls the parent's typed Equals through a cast,
 * then compares its own fields, so equality builds up down the chain. Equals(object) adds an exact
 * runtime-type check, and the == and != overloads handle the same-reference and null cases before
 * calling Equals. Hash codes extend the parent hash in a fixed order, so equal objects get equal
 * hashes.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [Item("JalneLixWordPressWaybillToContact")]
    [DataContract]
    public class JalneLixWordPressWaybillToContact :
        JalneLixWordPressObject<WordPressWaybillToContact>, IEquatable<JalneLixWordPressWaybillToContact>
    {
        [Field("ContactId")]
        [DataMember]
        public long ContactId { get; set; }
        [Field("WaybillId")]
        [DataMember]
        public long WaybillId { get; set; }
        /// <summary>
        /// Both ids must match after the base comparison. The cast chooses the base's typed Equals
        /// overload rather than its Equals(object).
        /// </summary>
        public bool Equals(JalneLixWordPressWaybillToContact other)
        {
            if (!base.Equals((JalneLixWordPressObject<WordPressWaybillToContact>) other))
            {
                return false;
            }
            return ContactId == other.ContactId && WaybillId == other.WaybillId;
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
            // Requires an exact type match, so a history instance never equals a plain link
            // through this method, even with identical ids.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (JalneLixWordPressWaybillToContact) obj;
            return Equals(o);
        }
        public static bool operator ==(JalneLixWordPressWaybillToContact obj1,
            JalneLixWordPressWaybillToContact obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Two nulls were already caught by ReferenceEquals above, so reaching here with one
            // null means the two differ.
            if ((object) obj1 == null || (object) obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixWordPressWaybillToContact obj1,
            JalneLixWordPressWaybillToContact obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Overloads that take object let comparisons against object-typed values resolve here.
        /// They end in Equals(object) and its type check.
        /// </summary>
        public static bool operator ==(JalneLixWordPressWaybillToContact obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object) obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixWordPressWaybillToContact obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, JalneLixWordPressWaybillToContact obj2)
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
        public static bool operator !=(object obj1, JalneLixWordPressWaybillToContact obj2)
        {
            return !(obj1 == obj2);
        }
        public override int GetHashCode()
        {
            // Each step multiplies the running hash by 397 and XORs in the next field. With base
            // hash 0, ContactId 2 and WaybillId 3, the result is 2 * 397 ^ 3 = 794 ^ 3 = 793.
            // Swapping the ids gives 1191 ^ 2 = 1189, so field order matters.
            return (base.GetHashCode() * 397 ^ ContactId.GetHashCode()) * 397 ^ WaybillId.GetHashCode();
        }
    }
    /// <summary>
    /// Reaches the link ids and base state only through the parent's Equals and GetHashCode, so any
    /// change there changes the results here too.
    /// </summary>
    [Serializable]
    [DataContract]
    public class JalneLixWordPressWaybillToContactHistory :
        JalneLixWordPressWaybillToContact, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }
        [DataMember]
        public AccessOperation Operation { get; set; }
        public bool Equals(JalneLixWordPressWaybillToContactHistory other)
        {
            if (!base.Equals((JalneLixWordPressWaybillToContact) other))
            {
                return false;
            }
            // Guid == compares by value, and the enum compares its underlying numbers.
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
            // Rejects a plain link or any other subclass, which keeps this check symmetric with
            // the parent's Equals(object).
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (JalneLixWordPressWaybillToContactHistory) obj;
            return Equals(o);
        }
        public static bool operator ==(JalneLixWordPressWaybillToContactHistory obj1,
            JalneLixWordPressWaybillToContactHistory obj2)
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
        public static bool operator !=(JalneLixWordPressWaybillToContactHistory obj1,
            JalneLixWordPressWaybillToContactHistory obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(JalneLixWordPressWaybillToContactHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object) obj1 == null || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixWordPressWaybillToContactHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, JalneLixWordPressWaybillToContactHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object) obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, JalneLixWordPressWaybillToContactHistory obj2)
        {
            return !(obj1 == obj2);
        }
        public override int GetHashCode()
        {
            // Continues the chain after the parent's ContactId and WaybillId mix, adding
            // OriginalId and then Operation.
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }
}
