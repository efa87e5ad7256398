/*
 * Carries a company Guid and an invoice Guid on top of the GuidIdSyncHeader data. Its value
 * equality extends the base comparison by those two ids. Equals(object) narrows to the exact type
 * and hands off to the typed Equals, and the operator overloads all route through those two
 * methods. GetHashCode combines the base hash with both Guids, so it uses the same fields Equals
 * does.
 */
namespace PELDEBEX.ServerCluster.Module
{
    #region Refs

    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;
    #endregion

    [Serializable]
    [DataContract]
    public class InvoiceToCompanySyncHeader : GuidIdSyncHeader
    {
        /// <summary>
        /// Both are Guid.Empty until set; nothing here rejects an empty id.
        /// </summary>
        private Guid _companyId;
        private Guid _invoiceId;

        [DataMember]
        public Guid CompanyId
        {
            get
            {
                return this._companyId;
            }

            set
            {
                this._companyId = value;
            }
        }

        [DataMember]
        public Guid InvoiceId
        {
            get
            {
                return this._invoiceId;
            }

            set
            {
                this._invoiceId = value;
            }
        }

        public bool Equals(InvoiceToCompanySyncHeader other)
        {
            // Base header fields decide first; the two Guids are compared only when they match.
            if (!base.Equals((GuidIdSyncHeader)other))
            {
                return false;
            }

            // Guid == compares by value, so both ids must hold identical contents.
            return this.CompanyId == other.CompanyId && this.InvoiceId == other.InvoiceId;
        }

        #region Operators

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // A header of any other type, including a subclass, is reported unequal here.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var target = (InvoiceToCompanySyncHeader)obj;
            return this.Equals(target);
        }

        public static bool operator ==(InvoiceToCompanySyncHeader obj1, InvoiceToCompanySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Goes straight to the typed Equals, skipping the runtime-type check that
            // Equals(object) makes.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceToCompanySyncHeader obj1, InvoiceToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceToCompanySyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // obj2 is typed object, so this is a plain reference null test rather than a call back
            // into these operators.
            if (ReferenceEquals(obj1, null) || (obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceToCompanySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceToCompanySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Dispatches to obj2's Equals(object), so the exact-type check decides when obj1 is
            // another header type.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // CompanyId passes through one more multiply by 397 than InvoiceId. With base hash 1,
            // CompanyId hash 2 and InvoiceId hash 3: 397^2=399, 399*397=158403, 158403^3=158400.
            return (base.GetHashCode() * 397 ^ this.CompanyId.GetHashCode()) * 397 ^ this.InvoiceId.GetHashCode();
        }

        #endregion
    }
}
