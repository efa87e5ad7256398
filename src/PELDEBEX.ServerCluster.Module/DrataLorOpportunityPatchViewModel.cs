/*
 * Holds one required Stage string as a serializable data-contract object and compares instances by
 * that one value. Equals(object) checks for a null or a different runtime type, then defers to the
 * typed Equals, which compares Stage through StringUtils.EqualsInvariant. Each == overload first
 * checks reference identity and null, then calls Equals, so every comparison ends in the same
 * Stage check. GetHashCode uses only Stage, the same field Equals compares.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class DrataLorOpportunityPatchViewModel : IEquatable<DrataLorOpportunityPatchViewModel>
    {
        /// <summary>
        /// DataAnnotations validation fails a null Stage because of Required, and by default an
        /// empty string fails too.
        /// </summary>
        [DataMember]
        [Required]
        public string Stage
        {
            get => stage;
            set => stage = value;
        }

        private string stage;

        public bool Equals(DrataLorOpportunityPatchViewModel other)
        {
            if(ReferenceEquals(other, this))
            {
                return true;
            }

            // With a literal null this resolves to the (T, T) operator, which answers through
            // ReferenceEquals, so the check does not recurse back into Equals.
            if(other == null)
            {
                return false;
            }

            if(!StringUtils.EqualsInvariant(Stage, other.Stage))
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if(ReferenceEquals(obj, this))
            {
                return true;
            }

            if(obj == null)
            {
                return false;
            }

            // The runtime types must match exactly, so a derived-class instance never equals a
            // base instance, even with the same Stage.
            if(obj.GetType() != GetType())
            {
                return false;
            }

            var item = (DrataLorOpportunityPatchViewModel)obj;

            return Equals(item);
        }

        public static bool operator ==(DrataLorOpportunityPatchViewModel obj1, DrataLorOpportunityPatchViewModel obj2)
        {
            if(ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if(ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(DrataLorOpportunityPatchViewModel obj1, DrataLorOpportunityPatchViewModel obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Comparing against a plain object calls the Equals(object) override, so that override's
        /// runtime type check still applies.
        /// </summary>
        public static bool operator ==(DrataLorOpportunityPatchViewModel obj1, object obj2)
        {
            if(ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if(ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(DrataLorOpportunityPatchViewModel obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, DrataLorOpportunityPatchViewModel obj2)
        {
            if(ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if(ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, DrataLorOpportunityPatchViewModel obj2)
        {
            return !(obj1 == obj2);
        }

		public override int GetHashCode()
        {
            return EquatableUtils.GetObjectHashCode(Stage);
        }
    }
}
