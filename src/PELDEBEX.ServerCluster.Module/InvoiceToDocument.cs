/*
 * Defines a record linking one invoice to one document, plus a history variant that also carries
 * OriginalId and Operation. Both classes build value equality in layers: the typed Equals asks the
 * base to compare before checking its own two fields, and Equals(object) gates on the exact
 * run-time type. The ==/!= overloads treat two nulls as equal and one null as unequal before
 * delegating to Equals. GetHashCode chains the same way, from ObjectBase up through the link and
 * then the history fields.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [Item("InvoiceToDocument")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class InvoiceToDocument : ObjectBase, IEquatable<InvoiceToDocument>
    {
        private Guid invoiceId;

        [System.Runtime.Serialization.DataMemberAttribute()]
        [Field("InvoiceId")]
        public Guid InvoiceId
        {
            get
            {
                return this.invoiceId;
            }
            set
            {
                this.invoiceId = value;
            }
        }

        private Guid documentId;

        [System.Runtime.Serialization.DataMemberAttribute()]
        [Field("DocumentId")]
        public Guid DocumentId
        {
            get
            {
                return this.documentId;
            }
            set
            {
                this.documentId = value;
            }
        }

        /// <summary>
        /// The ObjectBase part must compare equal and then both InvoiceId and DocumentId must
        /// match. No run-time type check is made at this level.
        /// </summary>
        public bool Equals(InvoiceToDocument other)
        {

            if (!base.Equals((ObjectBase)other))
            {
                return false;
            }


            return (InvoiceId == other.InvoiceId) &&
                   (DocumentId == other.DocumentId);
        }

        public override bool Equals(object obj)
        {

            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            // Check for null values and compare run-time types.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }


            var toBeCompared = (InvoiceToDocument)obj;

            return this.Equals(toBeCompared);
        }

        /// <summary>
        /// Two nulls give true through ReferenceEquals; one null gives false without calling
        /// Equals, so Equals never receives a null from this operator.
        /// </summary>
        public static bool operator ==(InvoiceToDocument obj1, InvoiceToDocument obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }


            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceToDocument obj1, InvoiceToDocument obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// obj2 is typed object, so this binds to Equals(object); comparing against any
        /// non-InvoiceToDocument type gives false.
        /// </summary>
        public static bool operator ==(InvoiceToDocument obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }


            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceToDocument obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Operands are reversed relative to the overload above; Equals is called on obj2 because
        /// that is the operand guaranteed to be an InvoiceToDocument.
        /// </summary>
        public static bool operator ==(object obj1, InvoiceToDocument obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceToDocument obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Multiplies by 397 and XORs in each ID, inside unchecked so overflow wraps. Example: base
        /// 0, InvoiceId hash 1, DocumentId hash 1 gives (0*397)^1 = 1, then (1*397)^1 = 396. Equal
        /// ID hashes therefore do not cancel out the way a plain XOR of the two would.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ InvoiceId.GetHashCode();
                result = (result * 397) ^ DocumentId.GetHashCode();
                return result;
            }
        }
    }

    /// <summary>
    /// History form of the document link; every comparison first runs through InvoiceToDocument and
    /// then adds OriginalId and Operation.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class InvoiceToDocumentHistory : InvoiceToDocument, IHistoryBase
    {
        private Guid originalId;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid OriginalId
        {
            get
            {
                return this.originalId;
            }
            set
            {
                this.originalId = value;
            }
        }

        private AccessOperation operation;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AccessOperation Operation
        {
            get
            {
                return this.operation;
            }
            set
            {
                this.operation = value;
            }
        }

        /// <summary>
        /// The cast selects InvoiceToDocument's typed Equals, which covers the base part and both
        /// IDs; OriginalId and Operation must then match as well.
        /// </summary>
        public bool Equals(InvoiceToDocumentHistory other)
        {

            if (!base.Equals((InvoiceToDocument)other))
            {
                return false;
            }


            return (OriginalId == other.OriginalId) &&
                   (Operation == other.Operation);
        }

        public override bool Equals(object obj)
        {

            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            // Check for null values and compare run-time types.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }


            var toBeCompared = (InvoiceToDocumentHistory)obj;

            return this.Equals(toBeCompared);
        }

        public static bool operator ==(InvoiceToDocumentHistory obj1, InvoiceToDocumentHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }


            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceToDocumentHistory obj1, InvoiceToDocumentHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceToDocumentHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }


            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceToDocumentHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceToDocumentHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceToDocumentHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Extends the parent hash with OriginalId and then Operation, the same fields and order
        /// Equals uses, so equal history rows produce equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ OriginalId.GetHashCode();
                result = (result * 397) ^ Operation.GetHashCode();
                return result;
            }
        }
    }
}
