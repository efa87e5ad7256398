/*
 * CompanyHistory extends Company with an OriginalId and an access Operation, so one instance
 * carries every Company field plus those two values. Equality builds on Company's equality: the
 * typed Equals runs the Company comparison first and then checks the two extra fields. GetHashCode
 * continues from Company's hash in the same multiply-and-XOR style. The object overload and the
 * operators funnel into the typed Equals after reference and null checks.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class CompanyHistory : Company, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId
        {
            get { return originalId; }
            set { originalId = value; }
        }

        [DataMember]
        public ServerCluster.Object.AccessOperation Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        /// <summary>
        /// A CompanyHistory converts to Company, so base.Equals(other) binds to Equals(Company).
        /// The entity base check and the company fields are therefore compared before OriginalId
        /// and Operation.
        /// </summary>
        public bool Equals(CompanyHistory other)
        {
            if (!base.Equals(other)) return false;

            return OriginalId == other.OriginalId
                && Operation == other.Operation;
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
            // Because the runtime types must match exactly, a CompanyHistory never equals a plain
            // Company here. Company's own override gives the same result in the other direction.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((CompanyHistory)obj);
        }

        public static bool operator ==(CompanyHistory obj1, CompanyHistory obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Casting to object compares against null by reference, so this test does not call
            // this operator again.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(CompanyHistory obj1, CompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Since obj2 is typed object, the call goes to the Equals(object) override, and its exact
        /// type check applies.
        /// </summary>
        public static bool operator ==(CompanyHistory obj1, object obj2)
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

        public static bool operator !=(CompanyHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, CompanyHistory obj2)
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

        public static bool operator !=(object obj1, CompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash starts from Company's hash, which already covers the entity base and
                // the company fields. The two extra fields are then mixed in, each with one
                // multiply-by-397 and XOR step.
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                return hashCode;
            }
        }

        private Guid originalId;
        private ServerCluster.Object.AccessOperation operation;
    }
}
