/*
 * Holds a task record mapped to WordPress admin labels, serialized as a data contract, on top of
 * WordPressEntityWithExtension. Value equality covers the base entity plus all twelve mapped
 * properties. GetHashCode folds the same twelve properties into the base hash with a
 * multiply-by-397 XOR chain. Equals(object) filters by exact runtime type before calling the typed
 * Equals, and every == and != overload goes through reference identity, null checks and then
 * Equals.
 */
using PELDEBEX.ServerCluster.Object;
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable, DataContract]
    public class WordPressTask : WordPressEntityWithExtension, IEquatable<WordPressTask>
    {
        [WordPressMappingAttribute(AdminLabel = "Subject"), DataMember]
        public string Subject { get; set; }

        [WordPressMappingAttribute(AdminLabel = "Comments"), DataMember]
        public string Comments { get; set; }

        [WordPressMappingAttribute(AdminLabel = "PopupReminderTime"), DataMember]
        public int PopupReminderTime { get; set; }

        [WordPressMappingAttribute(AdminLabel = "PopupReminderType"), DataMember]
        public string PopupReminderType { get; set; }

        [WordPressMappingAttribute(AdminLabel = "EmailReminderTime"), DataMember]
        public int EmailReminderTime { get; set; }

        [WordPressMappingAttribute(AdminLabel = "EmailReminderType"), DataMember]
        public string EmailReminderType { get; set; }

        /// <summary>
        /// DateTime == compares ticks only, so two values with the same ticks but a different Kind
        /// count as equal.
        /// </summary>
        [WordPressMappingAttribute(AdminLabel = "StartDateTime"), DataMember]
        public DateTime StartDateTime { get; set; }

        [WordPressMappingAttribute(AdminLabel = "EndDateTime"), DataMember]
        public DateTime EndDateTime { get; set; }

        [WordPressMappingAttribute(AdminLabel = "PriorityId"), DataMember]
        public long PriorityId { get; set; }

        [WordPressMappingAttribute(AdminLabel = "StatusId"), DataMember]
        public long StatusId { get; set; }

        [WordPressMappingAttribute(AdminLabel = "TypeId"), DataMember]
        public long TypeId { get; set; }

        /// <summary>
        /// Decimal equality is by value, so 50m and 50.00m are equal and, by the decimal contract,
        /// hash alike.
        /// </summary>
        [WordPressMappingAttribute(AdminLabel = "PercentComplete"), DataMember]
        public decimal PercentComplete { get; set; }

        public bool Equals(WordPressTask other)
        {
            // Base entity fields are compared first. The twelve property comparisons then
            // short-circuit from left to right, so the first mismatch ends the check.
            if (!base.Equals(other))
                return false;
            else
                return (StartDateTime == other.StartDateTime && Subject == other.Subject && Comments == other.Comments && PopupReminderTime == other.PopupReminderTime && PopupReminderType == other.PopupReminderType && EmailReminderTime == other.EmailReminderTime &&
                        EmailReminderType == other.EmailReminderType && EndDateTime == other.EndDateTime && PriorityId == other.PriorityId && StatusId == other.StatusId && TypeId == other.TypeId && PercentComplete == other.PercentComplete);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj is null)
                return false;

            // Requiring the exact runtime type keeps a derived task type from equalling a plain
            // WordPressTask.
            if (obj.GetType() != GetType())
                return false;

            var o = (WordPressTask)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressTask obj1, WordPressTask obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            // Once the identity test has failed, a null on either side means exactly one operand
            // is null, so the result is false.
            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTask obj1, WordPressTask obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressTask obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTask obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressTask obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // The operands are reversed so that the WordPressTask operand runs Equals(object) and
            // its exact-type filter.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressTask obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash visits the fields in a different order from Equals, which does no harm
                // because both cover the same twelve fields. A new property must be added to both,
                // or tasks that compare equal could hash differently.
                var result = base.GetHashCode();
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Subject);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Comments);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(PopupReminderType);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(EmailReminderType);
                result = (result * 397) ^ PopupReminderTime.GetHashCode();
                result = (result * 397) ^ EmailReminderTime.GetHashCode();
                // Each step works the same way: a running value of 1 and a field hash of 2 give (1
                // * 397) ^ 2 = 399. Unchecked makes any overflow wrap.
                result = (result * 397) ^ StartDateTime.GetHashCode();
                result = (result * 397) ^ EndDateTime.GetHashCode();
                result = (result * 397) ^ PriorityId.GetHashCode();
                result = (result * 397) ^ StatusId.GetHashCode();
                result = (result * 397) ^ TypeId.GetHashCode();
                result = (result * 397) ^ PercentComplete.GetHashCode();
                return result;
            }
        }
    }
}
