/*
 * Header type for synced mail messages whose equality and hash code defer to
 * DefaultEntityHeaderBase<string>, wrapped in a runtime-type check and a set of null-tolerant ==
 * and != operators.
 */
using System;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    [Serializable]
    public class Microsoft365EmailHeader : DefaultEntityHeaderBase<string>, IEquatable<Microsoft365EmailHeader>
    {
        public bool Equals(Microsoft365EmailHeader other)
        {
            // Delegates to the base comparison, so the base class decides which header fields
            // count toward equality.
            return base.Equals(other);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Requires the exact runtime type, so an instance of a derived class never equals a
            // plain Microsoft365EmailHeader even if the base fields match.
            if (obj.GetType() != GetType()) return false;
            return Equals((Microsoft365EmailHeader) obj);
        }

        public static bool operator ==(Microsoft365EmailHeader obj1, Microsoft365EmailHeader obj2)
        {
            // Two nulls, or the same instance, compare equal, and exactly one null compares
            // unequal, so Equals is never called on a null receiver.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Microsoft365EmailHeader obj1, Microsoft365EmailHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixed overloads route through Equals(object), so comparing with any object not exactly
        /// of this type yields false.
        /// </summary>
        public static bool operator ==(Microsoft365EmailHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Microsoft365EmailHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Microsoft365EmailHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Microsoft365EmailHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Kept in step with Equals, since both defer to the base, so equal headers hash alike.
            return base.GetHashCode();
        }
    }
}
