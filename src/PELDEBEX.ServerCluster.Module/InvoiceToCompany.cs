/*
 * Links one invoice Guid to one company Guid and carries Item and Field attributes alongside
 * DataMember. Two links are equal when ObjectBase state and both Guids match. Equals(object)
 * screens identity, null and exact type, and then the typed Equals compares fields. Every == and
 * != overload routes into those methods, and GetHashCode mixes both Guids into the base hash.
 */
namespace PELDEBEX.ServerCluster.Module
{
    #region Refs

    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;
    #endregion

    [Serializable]
    [Item("InvoiceToCompany")]
    [DataContract]
    public class InvoiceToCompany : ObjectBase, IEquatable<InvoiceToCompany>
    {
        /// <summary>
        /// Both ids are Guid.Empty until set; nothing here rejects an empty id or a repeated
        /// pairing.
        /// </summary>
        private Guid _invoiceId;
        private Guid _companyId;

        [Field("InvoiceId")]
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

        [Field("CompanyId")]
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

        #region Operators

        public bool Equals(InvoiceToCompany other)
        {
            // Base state is compared first; the Guids are read only when it matches.
            if (!base.Equals((ObjectBase)other))
            {
                return false;
            }

            // Guid == compares by value, so two Guid instances with the same contents count as
            // equal.
            return this.InvoiceId == other.InvoiceId && this.CompanyId == other.CompanyId;
        }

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

            // InvoiceToCompanyHistory instances fail this check, so a link never equals one of its
            // history entries through Equals(object).
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var target = (InvoiceToCompany)obj;
            return this.Equals(target);
        }

        public static bool operator ==(InvoiceToCompany obj1, InvoiceToCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Calls the typed Equals directly, so no runtime-type check happens here.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceToCompany obj1, InvoiceToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceToCompany obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // obj2 is typed object, so this is a reference null test that keeps a null from
            // reaching Equals(object).
            if (ReferenceEquals(obj1, null) || (obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceToCompany obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceToCompany obj2)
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
            // another type.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // InvoiceId passes through one more multiply by 397 than CompanyId, so swapping the
            // two Guids generally changes the hash; both are settable, so leave them unchanged
            // while the link is a key in a hash-based collection.
            return (base.GetHashCode() * 397 ^ this.InvoiceId.GetHashCode()) * 397 ^ this.CompanyId.GetHashCode();
        }

        #endregion
    }
}
