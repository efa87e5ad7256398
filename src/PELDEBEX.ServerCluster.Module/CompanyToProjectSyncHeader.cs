/*
 * CompanyToProjectSyncHeader is a GuidIdSyncHeader that pairs a company id with a project id.
 * Equality needs the base comparison to pass and both Guids to match their counterparts.
 * GetHashCode folds CompanyId and then ProjectId into the base hash with the same multiply-by-397
 * and XOR pattern used by the other headers. The object overload and the operators funnel into the
 * typed Equals after reference and null checks.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class CompanyToProjectSyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public Guid CompanyId
        {
            get { return companyId; }
            set { companyId = value; }
        }

        [DataMember]
        public Guid ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }

        /// <summary>
        /// The GuidIdSyncHeader comparison runs first, and only if it passes are the two Guids
        /// checked, each against its own counterpart.
        /// </summary>
        public bool Equals(CompanyToProjectSyncHeader other)
        {
            if (!base.Equals(other)) return false;

            return CompanyId == other.CompanyId
                && ProjectId == other.ProjectId;
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, this))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // Because the runtime types must match exactly, an instance of a derived type never
            // compares equal to this type here.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((CompanyToProjectSyncHeader)obj);
        }

        public static bool operator ==(CompanyToProjectSyncHeader obj1, CompanyToProjectSyncHeader obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The (object) casts make the null tests reference comparisons, which avoids calling
            // this operator recursively.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(CompanyToProjectSyncHeader obj1, CompanyToProjectSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Since obj2 is typed object, the call binds to the Equals(object) override and so goes
        /// through its type check.
        /// </summary>
        public static bool operator ==(CompanyToProjectSyncHeader obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(CompanyToProjectSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals is called on obj2 because it is the operand known to be this type, so a left-hand
        /// object of any type is handled.
        /// </summary>
        public static bool operator ==(object obj1, CompanyToProjectSyncHeader obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, CompanyToProjectSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // unchecked keeps overflow from the multiply-by-397 steps from throwing. Because
            // CompanyId is folded in first, it is multiplied once more than ProjectId, so the
            // order of the ids affects the hash.
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ CompanyId.GetHashCode();
                hashCode = (hashCode * 397) ^ ProjectId.GetHashCode();
                return hashCode;
            }
        }

        private Guid companyId;
        private Guid projectId;
    }
}
