/*
 * CompanySyncHeader is a data-contract sync header built on GuidIdSyncHeader that carries a
 * company name, a list of email addresses and an owner id. The typed Equals runs the base
 * comparison and then compares the name, the list through EquatableUtils.IsListEqual, and the
 * owner. GetHashCode mixes the same three values into the base hash with the multiply-by-397 and
 * XOR pattern. The object overload and the operators reach the typed Equals only after reference
 * and null checks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class CompanySyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The setter stores the caller's list reference as it is. Later changes made through
        /// either reference therefore show up here and alter the results of Equals and GetHashCode.
        /// </summary>
        [DataMember]
        public IList<string> EmailAddresses
        {
            get { return emailAddresses; }
            set { emailAddresses = value; }
        }

        [DataMember]
        public Guid OwnerId
        {
            get { return ownerId; }
            set { ownerId = value; }
        }

        public bool Equals(CompanySyncHeader other)
        {
            if (!base.Equals(other)) return false;

            // The email lists are compared by content through EquatableUtils.IsListEqual, not by
            // reference, so two separate list instances can still make the headers equal.
            return Name == other.Name
                && EquatableUtils.IsListEqual(EmailAddresses, other.EmailAddresses)
                && OwnerId == other.OwnerId;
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
            // Because the runtime types must match exactly, a subclass instance never equals a
            // CompanySyncHeader through this path.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((CompanySyncHeader)obj);
        }

        public static bool operator ==(CompanySyncHeader obj1, CompanySyncHeader obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The (object) casts keep this null test from calling this operator again.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(CompanySyncHeader obj1, CompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Here obj2 is typed object, so the call binds to the Equals(object) override and its type
        /// check.
        /// </summary>
        public static bool operator ==(CompanySyncHeader obj1, object obj2)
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

        public static bool operator !=(CompanySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, CompanySyncHeader obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // Equals is called on the CompanySyncHeader operand, the one whose type is known, so a
            // left-hand object of any type is handled.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, CompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Name);
                // The list is hashed by EquatableUtils.GetListHashCode, from the same utility
                // whose IsListEqual decides the list comparison in Equals.
                hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(EmailAddresses);
                hashCode = (hashCode * 397) ^ OwnerId.GetHashCode();
                return hashCode;
            }
        }

        private string name;
        private IList<string> emailAddresses;
        private Guid ownerId;
    }
}
