/*
 * Adds history data to a layout record: an OriginalId and an AccessOperation. Equals first reuses
 * InvoiceLayout's Name and Layout comparison, then requires matching OriginalId and Operation. The
 * hash extends the base hash with the same two values, and the operator overloads follow the
 * pattern of reference and null checks before Equals.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [Serializable]
    [DataContract]
    public class InvoiceLayoutHistory : InvoiceLayout, IHistoryBase
    {
        /// <summary>
        /// OriginalId and Operation are the only members added; both take part in equality and
        /// hashing.
        /// </summary>
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        /// <summary>
        /// base.Equals binds to InvoiceLayout.Equals(InvoiceLayout), so Name and Layout are
        /// compared before the history fields.
        /// </summary>
        public bool Equals(InvoiceLayoutHistory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return OriginalId == other.OriginalId
                && Operation == other.Operation;
        }

        /// <summary>
        /// Exact type match: a history record equals only another InvoiceLayoutHistory, never a
        /// plain InvoiceLayout with the same content.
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

            var toCompare = (InvoiceLayoutHistory)obj;
            return this.Equals(toCompare);
        }

        /// <summary>
        /// Two operands typed InvoiceLayoutHistory use these overloads, so OriginalId and Operation
        /// take part in ==.
        /// </summary>
        public static bool operator ==(InvoiceLayoutHistory obj1, InvoiceLayoutHistory obj2)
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

        public static bool operator !=(InvoiceLayoutHistory obj1, InvoiceLayoutHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceLayoutHistory obj1, object obj2)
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

        public static bool operator !=(InvoiceLayoutHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Object-first order; Equals runs on the history operand so its override decides.
        /// </summary>
        public static bool operator ==(object obj1, InvoiceLayoutHistory obj2)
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

        public static bool operator !=(object obj1, InvoiceLayoutHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Folds OriginalId and Operation, the two values Equals adds, into InvoiceLayout's hash.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
