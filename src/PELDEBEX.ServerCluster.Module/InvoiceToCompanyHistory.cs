/*
 * Records a past state of an invoice-company link, with the Guid of the link it tracks and the
 * AccessOperation that produced it. Equality requires the inherited link fields and these two to
 * match. Equals(object) screens identity, null and exact type, then calls the typed Equals, which
 * first runs InvoiceToCompany's comparison. The operator overloads route into those methods, and
 * GetHashCode appends the same two fields to the link's hash.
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
    public class InvoiceToCompanyHistory : InvoiceToCompany, IHistoryBase
    {
        /// <summary>
        /// Guid.Empty and the enum's zero value until set; no check ties OriginalId to the
        /// inherited ids.
        /// </summary>
        private Guid _originalId;
        private AccessOperation _operation;

        [DataMember]
        public Guid OriginalId
        {
            get
            {
                return this._originalId;
            }
            set
            {
                this._originalId = value;
            }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get
            {
                return this._operation;
            }
            set
            {
                this._operation = value;
            }
        }

        #region Operators

        public bool Equals(InvoiceToCompanyHistory other)
        {
            // The cast selects InvoiceToCompany's typed Equals, so ObjectBase state, InvoiceId and
            // CompanyId must match before OriginalId and Operation are read.
            if (!base.Equals((InvoiceToCompany)other))
            {
                return false;
            }

            return this.OriginalId == other.OriginalId && this.Operation == other.Operation;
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

            // Exact-type rule: an InvoiceToCompany with identical shared fields is still unequal
            // to this entry.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var target = (InvoiceToCompanyHistory)obj;
            return this.Equals(target);
        }

        public static bool operator ==(InvoiceToCompanyHistory obj1, InvoiceToCompanyHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Uses the typed Equals directly, so no runtime-type check happens on this path.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceToCompanyHistory obj1, InvoiceToCompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceToCompanyHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || (obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceToCompanyHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceToCompanyHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // obj1 is typed object, so this compares references to null instead of re-entering
            // these operators.
            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Dispatches to obj2's Equals(object), so the exact-type rule applies when obj1 is not
            // a history entry.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceToCompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // With the link's hash 1, OriginalId hash 2 and Operation hash 3: 1*397=397,
            // 397^2=399, 399*397=158403, 158403^3=158400.
            return ((base.GetHashCode() * 397) ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }

        #endregion
    }
}
