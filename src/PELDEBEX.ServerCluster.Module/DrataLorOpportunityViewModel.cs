/*
 * Holds a project id, sales and tax amounts, a stage, a pump type and a list of accessory strings
 * as a serializable data-contract object, and compares instances by value across all six
 * properties. Equals(object) rejects null or a different runtime type and then defers to the typed
 * Equals. The typed Equals compares the properties one by one through EquatableUtils.EqualTo and
 * returns false at the first mismatch. GetHashCode combines the same six properties, in the same
 * order, into one running value. The == and != overloads settle reference identity and null first
 * and then call Equals.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using PELDEBEX.Utils.Common;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class DrataLorOpportunityViewModel : IEquatable<DrataLorOpportunityViewModel>
    {
        /// <summary>
        /// For DataAnnotations validation, Required makes a null ProjectId, SalesAmount, TaxAmount
        /// or Stage fail, but the setters themselves still accept null.
        /// </summary>
        [DataMember]
        [Required]
        public Guid? ProjectId
        {
            get => projectId;
            set => projectId = value;
        }

        private Guid? projectId;

        [DataMember]
        [Required]
        public decimal? SalesAmount
        {
            get => salesAmount;
            set => salesAmount = value;
        }

        private decimal? salesAmount;

        [DataMember]
        [Required]
        public decimal? TaxAmount
        {
            get => taxAmount;
            set => taxAmount = value;
        }

        private decimal? taxAmount;

        [DataMember]
        [Required]
        public string Stage
        {
            get => stage;
            set => stage = value;
        }

        private string stage;

        /// <summary>
        /// PumpType and Accessories have no Required attribute, so validation accepts null for
        /// them.
        /// </summary>
        [DataMember]
        public string PumpType
        {
            get => pumpType;
            set => pumpType = value;
        }

        private string pumpType;

        [DataMember]
        public IList<string> Accessories
        {
            get => accessories;
            set => accessories = value;
        }

        /// <summary>
        /// The setter stores the list reference as given, so later changes made through the
        /// caller's list show up in this object, in Equals and in its hash.
        /// </summary>
        private IList<string> accessories;

        /// <summary>
        /// The hash starts from the ProjectId hash, and each later property's hash takes the
        /// running value as its seed, so the order of these calls is part of the result. All six
        /// properties are settable, so changing one after the object has gone into a hash-based
        /// collection changes its hash there.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = EquatableUtils.GetObjectHashCode(ProjectId);
            hashCode = EquatableUtils.GetObjectHashCode(SalesAmount, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(TaxAmount, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(Stage, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(PumpType, hashCode);
            // The list is passed to the generic overload, with the element type given explicitly.
            hashCode = EquatableUtils.GetObjectHashCode<string>(Accessories, hashCode);
            return hashCode;
        }

        public bool Equals(DrataLorOpportunityViewModel other)
        {
            if(ReferenceEquals(other, this))
            {
                return true;
            }

            // With a literal null this resolves to the (T, T) operator, which checks null through
            // ReferenceEquals, so the check does not recurse back into Equals.
            if(other == null)
            {
                return false;
            }

            if(!EquatableUtils.EqualTo(ProjectId, other.ProjectId))
            {
                return false;
            }

            if(!EquatableUtils.EqualTo(SalesAmount, other.SalesAmount))
            {
                return false;
            }

            if(!EquatableUtils.EqualTo(TaxAmount, other.TaxAmount))
            {
                return false;
            }

            if(!EquatableUtils.EqualTo(Stage, other.Stage))
            {
                return false;
            }

            if(!EquatableUtils.EqualTo(PumpType, other.PumpType))
            {
                return false;
            }

            if(!EquatableUtils.EqualTo<string>(Accessories, other.Accessories))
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
            // base instance.
            if(obj.GetType() != GetType())
            {
                return false;
            }

            var item = (DrataLorOpportunityViewModel)obj;

            return Equals(item);
        }

        public static bool operator ==(DrataLorOpportunityViewModel obj1, DrataLorOpportunityViewModel obj2)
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

        public static bool operator !=(DrataLorOpportunityViewModel obj1, DrataLorOpportunityViewModel obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(DrataLorOpportunityViewModel obj1, object obj2)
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

        public static bool operator !=(DrataLorOpportunityViewModel obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// When the plain object is on the left, Equals is called on the typed operand, so the
        /// override's type check still runs.
        /// </summary>
        public static bool operator ==(object obj1, DrataLorOpportunityViewModel obj2)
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

        public static bool operator !=(object obj1, DrataLorOpportunityViewModel obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
