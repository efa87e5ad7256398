/*
 * Defines a record linking one invoice to one contact, a history variant that adds OriginalId and
 * Operation, and a sync header carrying the same two IDs. In each class, the typed Equals first
 * asks its base to compare and then compares its own fields. Equals(object) adds a same-reference
 * shortcut and an exact run-time type check before calling the typed version. GetHashCode folds
 * the same fields into the base hash in the same order. The ==/!= overloads handle null with
 * ReferenceEquals and otherwise fall back to Equals, and each != is the negation of its ==.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [Item("InvoiceToContact")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class InvoiceToContact : ObjectBase, IEquatable<InvoiceToContact>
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

        private Guid contactId;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [Field("ContactId")]
        public Guid ContactId
        {
            get
            {
                return this.contactId;
            }
            set
            {
                this.contactId = value;
            }
        }

        /// <summary>
        /// Two links are equal only when the ObjectBase part compares equal and both IDs match. The
        /// base. call runs ObjectBase's comparison, not this method. This overload does not check
        /// run-time type, so a history instance passed here is compared only on the fields declared
        /// at this level.
        /// </summary>
        public bool Equals(InvoiceToContact other)
        {

            if (!base.Equals((ObjectBase)other))
            {
                return false;
            }


            return (InvoiceId == other.InvoiceId) &&
                   (ContactId == other.ContactId);
        }

        public override bool Equals(object obj)
        {

            // The same reference returns true at once, without comparing any fields.
            if (ReferenceEquals(obj, this))
            {
                return true;
            }


            // Check for null values and compare run-time types.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }


            // After the exact GetType comparison this cast cannot fail. Because of that
            // comparison, an InvoiceToContactHistory is never equal to a plain InvoiceToContact
            // through this overload, in either direction.
            var toBeCompared = (InvoiceToContact)obj;

            return this.Equals(toBeCompared);
        }

        /// <summary>
        /// ReferenceEquals keeps the null checks from calling back into this operator. Both null
        /// gives true on the first check; exactly one null gives false on the second.
        /// </summary>
        public static bool operator ==(InvoiceToContact obj1, InvoiceToContact obj2)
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

        public static bool operator !=(InvoiceToContact obj1, InvoiceToContact obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Because obj2 is typed object, obj1.Equals(obj2) binds to Equals(object) and goes through
        /// the run-time type check. For example, comparing a link with a boxed Guid gives false.
        /// </summary>
        public static bool operator ==(InvoiceToContact obj1, object obj2)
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

        public static bool operator !=(InvoiceToContact obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirror of the previous operator with the operands swapped. It calls Equals on obj2, the
        /// operand known to be an InvoiceToContact, so obj1 may be of any type.
        /// </summary>
        public static bool operator ==(object obj1, InvoiceToContact obj2)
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

        public static bool operator !=(object obj1, InvoiceToContact obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Multiplies by 397 and XORs in each ID, starting from the base hash. The unchecked block
        /// lets the multiplication wrap instead of throwing when overflow checking is on. Example:
        /// base 1, InvoiceId hash 2, ContactId hash 3 gives (1*397)^2 = 399, then (399*397)^3 =
        /// 158403^3 = 158400. Swapping the two IDs usually changes the result. Only fields that
        /// Equals compares are used, so equal links hash alike as long as the base keeps that rule
        /// too.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ InvoiceId.GetHashCode();
                result = (result * 397) ^ ContactId.GetHashCode();
                return result;
            }
        }
    }

    /// <summary>
    /// History form of the link. Equality and hashing first run InvoiceToContact's logic and then
    /// add OriginalId and Operation.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class InvoiceToContactHistory : InvoiceToContact, IHistoryBase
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
        /// Compares the inherited link through InvoiceToContact's typed Equals, then OriginalId and
        /// Operation. So two history rows for the same invoice and contact but with different
        /// Operation values are unequal.
        /// </summary>
        public bool Equals(InvoiceToContactHistory other)
        {

            if (!base.Equals((InvoiceToContact)other))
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


            // The exact type check above means this method rejects plain InvoiceToContact
            // instances as well as any subclass of this history type.
            var toBeCompared = (InvoiceToContactHistory)obj;

            return this.Equals(toBeCompared);
        }

        public static bool operator ==(InvoiceToContactHistory obj1, InvoiceToContactHistory obj2)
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

        public static bool operator !=(InvoiceToContactHistory obj1, InvoiceToContactHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceToContactHistory obj1, object obj2)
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

        public static bool operator !=(InvoiceToContactHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceToContactHistory obj2)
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

        public static bool operator !=(object obj1, InvoiceToContactHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Starts from the parent hash, which already covers the base part and both IDs, then folds
        /// in OriginalId and Operation in the same order Equals checks them.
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

    /// <summary>
    /// Holds the contact and invoice IDs on top of GuidIdSyncHeader. It does not derive from
    /// InvoiceToContact, so none of the link's equality logic applies to it.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class InvoiceToContactSyncHeader : GuidIdSyncHeader
    {
        private Guid contactId;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid ContactId
        {
            get
            {
                return this.contactId;
            }
            set
            {
                this.contactId = value;
            }
        }

        private Guid invoiceId;

        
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

        /// <summary>
        /// Asks GuidIdSyncHeader to compare first, then compares ContactId and InvoiceId. Here
        /// ContactId comes first, the reverse of InvoiceToContact, and GetHashCode uses the same
        /// order.
        /// </summary>
        public bool Equals(InvoiceToContactSyncHeader other)
        {

            if (!base.Equals((GuidIdSyncHeader)other))
            {
                return false;
            }


            return (ContactId == other.ContactId) &&
                   (InvoiceId == other.InvoiceId);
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


            var toBeCompared = (InvoiceToContactSyncHeader)obj;

            return this.Equals(toBeCompared);
        }

        public static bool operator ==(InvoiceToContactSyncHeader obj1, InvoiceToContactSyncHeader obj2)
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

        public static bool operator !=(InvoiceToContactSyncHeader obj1, InvoiceToContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceToContactSyncHeader obj1, object obj2)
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

        public static bool operator !=(InvoiceToContactSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceToContactSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }


            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }


            // As in the link class, Equals is called on obj2 because it is the operand typed as
            // this class.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceToContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Uses the same 397-and-XOR scheme as the link record but folds ContactId in before
        /// InvoiceId, in step with this class's Equals.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ ContactId.GetHashCode();
                result = (result * 397) ^ InvoiceId.GetHashCode();
                return result;
            }
        }
    }
}
