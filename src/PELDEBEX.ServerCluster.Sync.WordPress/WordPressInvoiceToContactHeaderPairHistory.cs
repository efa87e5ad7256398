/*
 * Turns the invoice-to-contact header pair into a history entry by adding a Guid OriginalId and an
 * AccessOperation, and compares it as a value. The pair class declares nothing itself, so the
 * typed Equals and GetHashCode start from what its ancestors provide and then add the two history
 * fields. Equals(object) guards reference, null and exact type, and each operator ends in Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressInvoiceToContactHeaderPairHistory : WordPressInvoiceToContactHeaderPair, IHistoryBase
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

        public bool Equals(WordPressInvoiceToContactHeaderPairHistory other)
        {
            // The pair class has no Equals of its own, so this resolves to an overload from its
            // ancestors, and whatever that compares must match before the history fields count.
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

            // A plain pair and a history entry stay unequal even when all their ids match.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            WordPressInvoiceToContactHeaderPairHistory o = (WordPressInvoiceToContactHeaderPairHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressInvoiceToContactHeaderPairHistory obj1, WordPressInvoiceToContactHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Object casts keep these as reference null tests instead of recursive operator calls;
            // two nulls already returned true above.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceToContactHeaderPairHistory obj1, WordPressInvoiceToContactHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets == against an object-typed operand compare by value through Equals(object) instead
        /// of by reference.
        /// </summary>
        public static bool operator ==(WordPressInvoiceToContactHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceToContactHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressInvoiceToContactHeaderPairHistory obj2)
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

        public static bool operator !=(object obj1, WordPressInvoiceToContactHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Seeds with the inherited hash, then multiplies by 397 and XORs in OriginalId and
                // then Operation under unchecked, so overflow wraps; the hash covers every field
                // the history adds to Equals.
                int result = base.GetHashCode();
                result = (result * 397) ^ OriginalId.GetHashCode();
                result = (result * 397) ^ Operation.GetHashCode();
                return result;
            }
        }
    }
}
