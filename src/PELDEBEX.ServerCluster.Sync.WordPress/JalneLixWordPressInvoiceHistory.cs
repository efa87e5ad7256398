/*
 * Turns the invoice record into a history entry by adding a Guid OriginalId and an
 * AccessOperation, and compares it as a value. The typed Equals runs the invoice comparison, which
 * itself starts with the base entity, and then checks the two new fields. Equals(object), the
 * operators and GetHashCode follow the invoice class's pattern with these extra fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class JalneLixWordPressInvoiceHistory : JalneLixWordPressInvoice, IHistoryBase
    {
        private Guid originalId;
        [DataMember]
        public Guid OriginalId
        {
            get { return originalId; }
            set { originalId = value; }
        }

        private AccessOperation operation;
        [DataMember]
        public AccessOperation Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        public bool Equals(JalneLixWordPressInvoiceHistory other)
        {
            // base.Equals binds to JalneLixWordPressInvoice.Equals(JalneLixWordPressInvoice), the
            // most specific overload for this argument, so entity data, invoice number and type
            // must all match before the history fields count.
            if (!base.Equals(other)) return false;
            return OriginalId == other.OriginalId && Operation == other.Operation;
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

            // Both sides must be the same runtime type, which keeps this check symmetric with the
            // invoice class's own check.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            JalneLixWordPressInvoiceHistory o = (JalneLixWordPressInvoiceHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressInvoiceHistory obj1, JalneLixWordPressInvoiceHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressInvoiceHistory obj1, JalneLixWordPressInvoiceHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Routes object-typed comparisons through Equals(object), so history ==
        /// (object)equalHistory is true by value.
        /// </summary>
        public static bool operator ==(JalneLixWordPressInvoiceHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressInvoiceHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressInvoiceHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Equals runs on the history operand so its override decides even when it is on the
            // right.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressInvoiceHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = base.GetHashCode();
                // Extends the invoice hash: with base 1 and an OriginalId hash of 5, 1*397 ^ 5 =
                // 392, then 392*397 = 155624 is XORed with the Operation hash.
                result = (result * 397) ^ OriginalId.GetHashCode();
                result = (result * 397) ^ Operation.GetHashCode();
                return result;
            }
        }
    }
}
