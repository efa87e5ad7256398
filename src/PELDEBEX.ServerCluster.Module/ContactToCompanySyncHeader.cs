/*
 * Extends GuidIdSyncHeader with a contact id and a company id, marked for data-contract and binary
 * serialization. Equality requires the inherited comparison to pass and both ids to match.
 * Equals(object) admits only the exact runtime type, the == and != overloads route to it after
 * reference and null checks, and GetHashCode mixes both ids into the inherited hash.
 */
using System;
using System.Runtime.Serialization;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// This class provides methods for data encapsulation whereby it can serve as an information carriers for ContactToCompanySyncHeader
    /// </summary>
    [DataContract]
    [Serializable]
    public class ContactToCompanySyncHeader : GuidIdSyncHeader
    {
        #region Data Member properties

        private Guid contactId;
        [DataMember]
        public Guid ContactId
        {
            get { return this.contactId; }
            set { this.contactId = value; }
        }

        private Guid companyId;
        [DataMember]
        public Guid CompanyId
        {
            get { return this.companyId; }
            set { this.companyId = value; }
        }

        #endregion

        #region Business Methods

        #region Equality Methods

        public bool Equals(ContactToCompanySyncHeader other)
        {
            // A failing inherited check ends the comparison before either id is read.
            if (!base.Equals(other))
            {
                return false;
            }

            return (this.ContactId == other.ContactId
                && this.CompanyId == other.CompanyId);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            { return true; }
            if (obj == null)
            { return false; }

            // Exact type match, so an instance of a class derived from this one never equals a
            // plain header through this override.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            ContactToCompanySyncHeader obj1 = (ContactToCompanySyncHeader)obj;

            return this.Equals(obj1);
        }

        #region Operator ==

        public static bool operator ==(ContactToCompanySyncHeader obj1, ContactToCompanySyncHeader obj2)
        {
            // Both sides are cast to object so this stays a reference test; without the casts the
            // operator would call itself. Identical references, including two nulls, are equal.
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

        public static bool operator !=(ContactToCompanySyncHeader obj1, ContactToCompanySyncHeader obj2)
        {
            // Always the negation of ==, so both operators agree for every pair of operands.
            return !(obj1 == obj2);
        }

        public static bool operator ==(ContactToCompanySyncHeader obj1, object obj2)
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

        public static bool operator !=(ContactToCompanySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, ContactToCompanySyncHeader obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }

            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            // Calls Equals on the typed operand, since obj1 can be any object with its own Equals.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, ContactToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

        public override int GetHashCode()
        {
            // Each step multiplies the running hash by 397 and XORs in the next id hash; for
            // example, base hash 3 and ContactId hash 5 give 1191 ^ 5 = 1186.
            int hash = (base.GetHashCode() * 397) ^ this.ContactId.GetHashCode();
            hash = (hash * 397) ^ this.CompanyId.GetHashCode();
            return hash;
        }

        #endregion

        #endregion

    }
}
