/*
 * Company is a serializable data-contract entity that adds a name, disable and purchase flags, a
 * decimal priority, an optional last activity time and an index update method on top of
 * EntityBase. Equality is value-based. The typed Equals first runs the base entity comparison and
 * then checks the six fields. The object overload and the operators reach it after reference and
 * null checks. GetHashCode folds the same six fields into the base hash, in the same order that
 * Equals compares them.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class Company : EntityBase, IIndexItem, IEquatable<Company>
    {
        [DataMember]
        public DBIndexUpdateMethod IndexUpdate
        {
            get { return indexUpdate; }
            set { indexUpdate = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember]
        public bool IsDisabled
        {
            get { return isDisabled; }
            set { isDisabled = value; }
        }

        [DataMember]
        public bool IsPurchased
        {
            get { return isPurchased; }
            set { isPurchased = value; }
        }

        [DataMember]
        public decimal Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        [DataMember]
        public DateTime? LastActivityTime
        {
            get { return lastActivityTime; }
            set { lastActivityTime = value; }
        }

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// The field checks run only after the EntityBase comparison passes. This overload does no
        /// runtime type check of its own, so when it is called directly it looks at the Company
        /// fields only.
        /// </summary>
        public bool Equals(Company other)
        {
            if (!base.Equals(other)) return false;

            // Name uses string ==, which is an ordinal, case-sensitive compare. LastActivityTime
            // uses lifted nullable ==, so two nulls match and a null never matches a value.
            return IndexUpdate == other.IndexUpdate
                && Name == other.Name
                && IsDisabled == other.IsDisabled
                && IsPurchased == other.IsPurchased
                && Priority == other.Priority
                && LastActivityTime == other.LastActivityTime;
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
            // Because the runtime types must match exactly, a Company and a CompanyHistory never
            // compare equal through this overload, even when their Company fields are identical.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((Company)obj);
        }

        /// <summary>
        /// Both operands are typed as Company, so obj1.Equals(obj2) binds to the typed
        /// Equals(Company) and not to the Equals(object) override.
        /// </summary>
        public static bool operator ==(Company obj1, Company obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The (object) casts make these null tests plain reference comparisons. Without them
            // each test would call this operator again and recurse.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Company obj1, Company obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Here obj2 is typed object, so the call binds to the Equals(object) override, and its
        /// exact type check applies.
        /// </summary>
        public static bool operator ==(Company obj1, object obj2)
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

        public static bool operator !=(Company obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Company obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // This is the mirror of the previous operator. Equals is called on the Company
            // operand, because the left-hand object may be null or of any type.
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Company obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply by 397 wrap instead of throwing in a checked build. Each
            // step computes (hash * 397) ^ fieldHash; for example, a base of 1 and a field hash of
            // 2 give 397 ^ 2 = 399. Because earlier values are multiplied again at each step, the
            // order of the fields changes the result.
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ IndexUpdate.GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Name);
                hashCode = (hashCode * 397) ^ IsDisabled.GetHashCode();
                hashCode = (hashCode * 397) ^ IsPurchased.GetHashCode();
                hashCode = (hashCode * 397) ^ Priority.GetHashCode();
                // A null LastActivityTime hashes to 0, which fits with two nulls comparing equal
                // in Equals.
                hashCode = (hashCode * 397) ^ LastActivityTime.GetHashCode();
                return hashCode;
            }
        }

        private DBIndexUpdateMethod indexUpdate;
        private string name;
        private bool isDisabled;
        private bool isPurchased;
        private decimal priority;
        private DateTime? lastActivityTime;
    }
}
