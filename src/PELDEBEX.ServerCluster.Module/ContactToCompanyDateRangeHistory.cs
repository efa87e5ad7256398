/*
 * Carries a ContactToCompanyDateRange record plus an OriginalId and an Operation, and is marked
 * for both data-contract and binary serialization. Equality adds those two fields on top of the
 * inherited comparison. Equals(object) filters on exact runtime type and hands off to the typed
 * Equals, and each == overload reaches the same code after its reference and null checks.
 * GetHashCode folds the same two fields into the inherited hash, so objects that compare equal
 * also hash alike.
 */
using System;
using System.Runtime.Serialization;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// This class provides methods for data encapsulation whereby it can serve as an information carriers for ContactToCompanyDateRange
    /// </summary>
    [DataContract]
    [Serializable]
    public class ContactToCompanyDateRangeHistory : ContactToCompanyDateRange, IHistoryBase
    {
        #region Data Member properties

        private Guid originalId;
        [DataMember]
        public Guid OriginalId
        {
            get { return this.originalId; }
            set { this.originalId = value; }
        }

        private AccessOperation operation;
        [DataMember]
        public AccessOperation Operation
        {
            get { return this.operation; }
            set { this.operation = value; }
        }

        #endregion

        #region Business Methods

        #region Equality Methods

        public bool Equals(ContactToCompanyDateRangeHistory other)
        {
            // The inherited comparison must succeed first; only then are the two extra fields
            // checked, and && stops at the first mismatch.
            if (!base.Equals(other))
            {
                return false;
            }

            return (this.OriginalId == other.OriginalId
                && this.Operation == other.Operation);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            { return true; }
            if (obj == null)
            { return false; }

            // Exact type match: even a plain ContactToCompanyDateRange holding the same values is
            // never equal through this override.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            ContactToCompanyDateRangeHistory obj1 = (ContactToCompanyDateRangeHistory)obj;

            return this.Equals(obj1);
        }

        #region Operator ==

        public static bool operator ==(ContactToCompanyDateRangeHistory obj1, ContactToCompanyDateRangeHistory obj2)
        {
            // Casting to object forces a reference comparison; comparing the typed operands
            // directly would call this operator again and recurse without end. Two nulls return
            // true here.
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }

            // Exactly one side is null, so the result is false and no method is called on a null
            // reference.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(ContactToCompanyDateRangeHistory obj1, ContactToCompanyDateRangeHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(ContactToCompanyDateRangeHistory obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }

            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(ContactToCompanyDateRangeHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, ContactToCompanyDateRangeHistory obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }

            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            // Operands are swapped so the call runs this class's Equals even though obj1 may be
            // any object.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, ContactToCompanyDateRangeHistory obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

        public override int GetHashCode()
        {
            // With base hash 1, OriginalId hash 0 and Operation hash 2, this line gives 397 and
            // the next gives 397 * 397 ^ 2 = 157611; in the default unchecked context large
            // products wrap instead of throwing.
            int hash = (base.GetHashCode() * 397) ^ this.OriginalId.GetHashCode();
            hash = (hash * 397) ^ this.Operation.GetHashCode();
            return hash;
        }

        #endregion

        #endregion
    }
}
