namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// Audit snapshot of a tax entry, with the original record's id and the operation performed on
    /// it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvoiceItemTaxHistory : InvoiceItemTax, IHistoryBase
    {
        /// <summary>
        /// TaxId is used in Equals and GetHashCode.
        /// </summary>
        [DataMember]
        public Guid TaxId { get; set; }

        /// <summary>
        /// Hides the protected base InvoiceItemId with a separate public property, so the two can
        /// hold different values.
        /// </summary>
        [DataMember]
        public Guid InvoiceItemId { get; set; }

        /// <summary>
        /// Hides the protected base OrderIndex with a separate public property in the same way.
        /// </summary>
        [DataMember]
        public int OrderIndex { get; set; }

        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        /// <summary>
        /// Only base data, TaxId, OriginalId, Operation, InvoiceItemId and OrderIndex decide
        /// equality here.
        /// </summary>
        public bool Equals(InvoiceItemTaxHistory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return TaxId == other.TaxId
                && OriginalId == other.OriginalId
                && Operation == other.Operation
                && InvoiceItemId == other.InvoiceItemId
                && OrderIndex == other.OrderIndex;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // Prevents equality with a plain InvoiceItemTax even when all shared fields match.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var toCompare = (InvoiceItemTaxHistory)obj;
            return this.Equals(toCompare);
        }

        public static bool operator ==(InvoiceItemTaxHistory obj1, InvoiceItemTaxHistory obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceItemTaxHistory obj1, InvoiceItemTaxHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceItemTaxHistory obj1, object obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceItemTaxHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Calls Equals on the typed operand because obj1 is only known to be object.
        /// </summary>
        public static bool operator ==(object obj1, InvoiceItemTaxHistory obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj1 == null) || (obj2 == null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceItemTaxHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Uses the same five extra fields as Equals, so records that compare equal also hash
        /// equally.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ TaxId.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                hashCode = (hashCode * 397) ^ InvoiceItemId.GetHashCode();
                hashCode = (hashCode * 397) ^ OrderIndex.GetHashCode();
                return hashCode;
            }
        }
    }
}
