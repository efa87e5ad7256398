/*
 * Extends JalneLixWordPressTax with the OriginalId and Operation values of IHistoryBase and folds
 * both into equality and hashing. The typed Equals first runs the parent's typed Equals, so base
 * fields and Name are compared before the two history values. Equals(object) keeps the exact-type
 * filter. The operator overloads follow the parent's pattern: reference identity, then null, then
 * Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable, DataContract]
    public class JalneLixWordPressTaxHistory : JalneLixWordPressTax, IHistoryBase
    {
        /// <summary>
        /// Compared by value in Equals and mixed into the hash after the parent's fields.
        /// </summary>
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(JalneLixWordPressTaxHistory other)
        {
            // This resolves to the parent's typed Equals, so Name and the base fields must match
            // before OriginalId and Operation are looked at.
            if (!base.Equals(other))
                return false;
            else
                return (OriginalId == other.OriginalId && Operation == other.Operation);
        }

        /// <summary>
        /// Exact runtime type must match, so this never equals a plain JalneLixWordPressTax.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj is null)
                return false;

            if (obj.GetType() != GetType())
                return false;

            var o = (JalneLixWordPressTaxHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressTaxHistory obj1, JalneLixWordPressTaxHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressTaxHistory obj1, JalneLixWordPressTaxHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressTaxHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressTaxHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressTaxHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // The operands are swapped so that the history object's Equals(object) and its
            // exact-type check decide the result.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressTaxHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the parent hash, which already covers Name, then folds in OriginalId
                // and then Operation with the same multiply-by-397 XOR step, so objects that are
                // equal also hash alike.
                var result = base.GetHashCode();
                result = (result * 397) ^ OriginalId.GetHashCode();
                result = (result * 397) ^ Operation.GetHashCode();
                return result;
            }
        }
    }
}
