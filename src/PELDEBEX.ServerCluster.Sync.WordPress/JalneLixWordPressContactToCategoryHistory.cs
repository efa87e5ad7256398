/*
 * Extends JalneLixWordPressContactToCategory with an OriginalId Guid and an AccessOperation value,
 * both serialized as data members and folded into equality and hashing on top of whatever the base
 * class compares. Equals(object) narrows to the exact runtime type before deferring to the typed
 * Equals. The == and != overloads route any mix of this type and object into those two methods, so
 * every comparison shares one definition.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class JalneLixWordPressContactToCategoryHistory : JalneLixWordPressContactToCategory, IHistoryBase
    {
        /// <summary>
        /// These back the history properties and feed GetHashCode through public setters, so
        /// changing them while an instance is a hash set member or dictionary key leaves it under
        /// its old hash.
        /// </summary>
        private Guid _originalId;
        private AccessOperation _operation;

        [DataMember]
        public Guid OriginalId
        {
            get => _originalId;
            set => _originalId = value;
        }
    
        [DataMember]
        public AccessOperation Operation
        {
            get => _operation;
            set => _operation = value;
        }
    
        public bool Equals(JalneLixWordPressContactToCategoryHistory other)
        {
            // The inherited fields are checked first; when they differ, OriginalId and Operation
            // are never read.
            if (!base.Equals(other))
            {
                return false;
            }

            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // The runtime types must match exactly, so a plain JalneLixWordPressContactToCategory
            // never equals a history instance through this override, even when their shared fields
            // are identical.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            var o = (JalneLixWordPressContactToCategoryHistory) obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressContactToCategoryHistory obj1, JalneLixWordPressContactToCategoryHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // The casts to object force built-in reference comparison; without them the null test
            // would bind to this same operator and recurse without end.
            if ((object) obj1 == null || (object) obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressContactToCategoryHistory obj1, JalneLixWordPressContactToCategoryHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressContactToCategoryHistory obj1, object obj2)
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

        public static bool operator !=(JalneLixWordPressContactToCategoryHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressContactToCategoryHistory obj2)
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

        public static bool operator !=(object obj1, JalneLixWordPressContactToCategoryHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
