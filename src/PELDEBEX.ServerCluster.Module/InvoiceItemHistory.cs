/*
 * Extends an invoice line with history data: an OriginalId, an AccessOperation, and public
 * InvoiceId and OrderIndex properties. Equality and hashing first defer to InvoiceItem's field
 * comparison and then add these four values. The operator overloads follow the same pattern as the
 * base type: reference and null checks first, then Equals.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [Serializable]
    [DataContract]
    public class InvoiceItemHistory : InvoiceItem, IHistoryBase
    {
        /// <summary>
        /// These public properties hide InvoiceItem's protected InvoiceId and OrderIndex as
        /// separate properties, so code reading through an InvoiceItem reference sees the base
        /// values, not these.
        /// </summary>
        [DataMember]
        public Guid InvoiceId { get; set; }

        [DataMember]
        public int OrderIndex { get; set; }

        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        /// <summary>
        /// base.Equals binds to InvoiceItem.Equals(InvoiceItem), so item fields and taxes are
        /// checked before the four history values declared here.
        /// </summary>
        public bool Equals(InvoiceItemHistory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return OriginalId == other.OriginalId
                && Operation == other.Operation
                && InvoiceId == other.InvoiceId
                && OrderIndex == other.OrderIndex;
        }

        /// <summary>
        /// Exact type rule: a history record equals only another InvoiceItemHistory.
        /// </summary>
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

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var toCompare = (InvoiceItemHistory)obj;
            return this.Equals(toCompare);
        }

        /// <summary>
        /// Two operands typed InvoiceItemHistory use these overloads, so the history fields take
        /// part in ==.
        /// </summary>
        public static bool operator ==(InvoiceItemHistory obj1, InvoiceItemHistory obj2)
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

        public static bool operator !=(InvoiceItemHistory obj1, InvoiceItemHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceItemHistory obj1, object obj2)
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

        public static bool operator !=(InvoiceItemHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Object-first order; Equals runs on the history operand so its override decides.
        /// </summary>
        public static bool operator ==(object obj1, InvoiceItemHistory obj2)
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

        public static bool operator !=(object obj1, InvoiceItemHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Extends InvoiceItem's hash with the four values that Equals adds.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                hashCode = (hashCode * 397) ^ InvoiceId.GetHashCode();
                hashCode = (hashCode * 397) ^ OrderIndex.GetHashCode();
                return hashCode;
            }
        }
    }
}
