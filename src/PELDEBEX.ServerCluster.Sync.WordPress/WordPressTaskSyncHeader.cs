/*
 * Adds Subject, StartDate and EndDate to LongIdSyncHeader and defines value equality over the base
 * header plus those three fields. Equals(object) accepts only the exact runtime type and then
 * calls the typed Equals, which runs the base comparison before checking the new fields. The ==
 * and != overloads go through identity, null and Equals. GetHashCode mixes the same three fields
 * into the base hash.
 */
using PELDEBEX.ServerCluster.Object;
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable, DataContract]
    public class WordPressTaskSyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        public bool Equals(WordPressTaskSyncHeader other)
        {
            // Subject is compared ordinally and case-sensitively, while StartDate and EndDate are
            // compared by ticks alone, ignoring DateTime Kind.
            if (!base.Equals(other))
                return false;
            else
                return (Subject == other.Subject && StartDate == other.StartDate && EndDate == other.EndDate);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj is null)
                return false;

            // Because the runtime types must match exactly, a derived header never equals a
            // WordPressTaskSyncHeader.
            if (obj.GetType() != GetType())
                return false;

            var o = (WordPressTaskSyncHeader)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressTaskSyncHeader obj1, WordPressTaskSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTaskSyncHeader obj1, WordPressTaskSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressTaskSyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTaskSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressTaskSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // The operands are swapped so that the header operand's Equals(object) applies its
            // type filter.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressTaskSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example: a base hash of 1 and a Subject hash of 2 give 399 after the first step.
                // Each later step multiplies by 397 again and XORs in the next field, wrapping on
                // overflow.
                var result = base.GetHashCode();
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Subject);
                result = (result * 397) ^ StartDate.GetHashCode();
                result = (result * 397) ^ EndDate.GetHashCode();
                return result;
            }
        }
    }
}
