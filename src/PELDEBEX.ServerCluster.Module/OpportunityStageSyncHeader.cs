/*
 * Adds a Name value to GuidIdSyncHeader and gives the result value equality and hashing. The typed
 * Equals lets the base class compare its own state before comparing names. Equals(object) requires
 * the exact runtime type, and the == and != overloads settle identity and null before delegating
 * to Equals. The type carries only data contract markers and no Item or Field attributes.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.Utils.Common;

    [DataContract]
    [Serializable]
    public class OpportunityStageSyncHeader : GuidIdSyncHeader
    {
        private string name;

        [DataMember]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public bool Equals(OpportunityStageSyncHeader other)
        {
            // Base state is checked first. Name then uses string ==, which compares by value and
            // counts two null names as equal.
            if (!base.Equals(other))
            {
                return false;
            }
            return Name == other.Name;
        }

        public override bool Equals(object obj)
        {
            // Casting this to object keeps the check a pure reference comparison rather than a
            // call into operator ==(object, OpportunityStageSyncHeader).
            if (obj == (object)this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // Another GuidIdSyncHeader subclass never matches here, even with identical base
            // values, because runtime types must be equal.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            OpportunityStageSyncHeader other = (OpportunityStageSyncHeader)obj;
            return Equals(other);
        }

        public static bool operator ==(OpportunityStageSyncHeader obj1, OpportunityStageSyncHeader obj2)
        {
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OpportunityStageSyncHeader obj1, OpportunityStageSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OpportunityStageSyncHeader obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            return ((object)obj1).Equals((object)obj2);
        }

        public static bool operator !=(OpportunityStageSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OpportunityStageSyncHeader obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // The OpportunityStageSyncHeader operand decides the result through its virtual
            // Equals(object).
            return ((object)obj2).Equals(obj1);
        }

        public static bool operator !=(object obj1, OpportunityStageSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // A single combine step: the base hash times 397, XOR the Name hash; the
            // multiplication wraps on overflow unless checked arithmetic is enabled.
            return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode<string>(Name);
        }
    }
}
