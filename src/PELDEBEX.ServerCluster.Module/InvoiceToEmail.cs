/*
 * Defines a record linking one invoice to one email, plus a history variant with OriginalId and
 * Operation. Equality is layered: each typed Equals asks its base to compare before checking its
 * own fields, and Equals(object) requires the exact run-time type. The operator overloads resolve
 * null cases with ReferenceEquals and otherwise call Equals. Hashing follows the same fields in
 * the same order, so the Equals/GetHashCode contract holds at each level as long as ObjectBase
 * keeps it.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [Item("InvoiceToEmail")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class InvoiceToEmail : ObjectBase, IEquatable<InvoiceToEmail>
    {
        private Guid invoiceId;

        [Field("InvoiceId")]
        [System.Runtime.Serialization.DataMemberAttribute()]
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

        private Guid emailId;

        [Field("EmailId")]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid EmailId
        {
            get
            {
                return this.emailId;
            }
            set
            {
                this.emailId = value;
            }
        }

        /// <summary>
        /// The ObjectBase comparison runs first; only if it passes are InvoiceId and EmailId
        /// compared.
        /// </summary>
        public bool Equals(InvoiceToEmail other)
        {

            if (!base.Equals((ObjectBase)other))
            {
                return false;
            }


            return (InvoiceId == other.InvoiceId) &&
                   (EmailId == other.EmailId);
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


            // Safe to cast after the exact type check, which also keeps an InvoiceToEmailHistory
            // from ever equalling a plain InvoiceToEmail through this overload.
            var toBeCompared = (InvoiceToEmail)obj;

            return this.Equals(toBeCompared);
        }

        /// <summary>
        /// ReferenceEquals avoids re-entering this operator when testing for null; two nulls are
        /// equal, one null is not.
        /// </summary>
        public static bool operator ==(InvoiceToEmail obj1, InvoiceToEmail obj2)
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

        public static bool operator !=(InvoiceToEmail obj1, InvoiceToEmail obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Binds to Equals(object) because obj2 is typed object, so the run-time type check decides
        /// mixed-type comparisons.
        /// </summary>
        public static bool operator ==(InvoiceToEmail obj1, object obj2)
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

        public static bool operator !=(InvoiceToEmail obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Calls Equals on obj2, the operand typed as InvoiceToEmail, since obj1 may be of any type
        /// or null.
        /// </summary>
        public static bool operator ==(object obj1, InvoiceToEmail obj2)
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

        public static bool operator !=(object obj1, InvoiceToEmail obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Multiplies by 397 and XORs in each ID under unchecked, so overflow wraps. Example: base
        /// 2 with both ID hashes 0 gives (2*397)^0 = 794, then (794*397)^0 = 315218. Zero-hash
        /// fields still change the result through the multiplication.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ InvoiceId.GetHashCode();
                result = (result * 397) ^ EmailId.GetHashCode();
                return result;
            }
        }
    }

    /// <summary>
    /// History form of the email link; OriginalId and Operation are added on top of
    /// InvoiceToEmail's equality and hash.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class InvoiceToEmailHistory : InvoiceToEmail, IHistoryBase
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
        /// Runs InvoiceToEmail's typed Equals first, then requires OriginalId and Operation to
        /// match, so rows for the same link with different operations stay distinct.
        /// </summary>
        public bool Equals(InvoiceToEmailHistory other)
        {

            if (!base.Equals((InvoiceToEmail)other))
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


            // The exact type check above rejects both plain InvoiceToEmail instances and
            // subclasses, so this cast always succeeds.
            var toBeCompared = (InvoiceToEmailHistory)obj;

            return this.Equals(toBeCompared);
        }

        public static bool operator ==(InvoiceToEmailHistory obj1, InvoiceToEmailHistory obj2)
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

        public static bool operator !=(InvoiceToEmailHistory obj1, InvoiceToEmailHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceToEmailHistory obj1, object obj2)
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

        public static bool operator !=(InvoiceToEmailHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceToEmailHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }


            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }


            // Equals is invoked on obj2, the operand statically typed as the history class.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceToEmailHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Folds OriginalId and then Operation into the parent hash, matching the order used in
        /// Equals.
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
