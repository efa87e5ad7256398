/*
 * Defines a WordPressEntity that links a contact id to an invoice id, both longs tagged with
 * WordPress mapping labels, and gives it value equality. The typed Equals needs the base entity
 * comparison to pass before it compares the two ids. Equals(object) adds reference, null and exact
 * type guards, the operators all end in Equals, and GetHashCode mixes the base hash with both ids.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressInvoiceToContact : WordPressEntity
    {
        private long contactId;
        private long invoiceId;
        [DataMember]
        [WordPressMapping(AdminLabel = "contactid")]
        public long ContactId
        {
            get { return contactId; }
            set { contactId = value; }
        }

        [DataMember]
        [WordPressMapping(AdminLabel = "invoiceid")]
        public long InvoiceId
        {
            get { return invoiceId; }
            set { invoiceId = value; }
        }

        public bool Equals(WordPressInvoiceToContact other)
        {
            if (!base.Equals(other)) return false;
            // Both ids must match; swapping the contact and invoice values gives a different link,
            // not an equal one.
            return ContactId == other.ContactId && InvoiceId == other.InvoiceId;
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

            // The exact type check keeps subclasses from comparing equal to this type and keeps
            // Equals symmetric.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            WordPressInvoiceToContact o = (WordPressInvoiceToContact)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressInvoiceToContact obj1, WordPressInvoiceToContact obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Object casts keep these null tests as reference checks rather than calls back into
            // this operator.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceToContact obj1, WordPressInvoiceToContact obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressInvoiceToContact obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceToContact obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressInvoiceToContact obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressInvoiceToContact obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = base.GetHashCode();
                // Worked example: with base hash 1, ContactId 5 and InvoiceId 7, a small
                // non-negative long hashes to itself, so 1*397 ^ 5 = 392, then 392*397 = 155624 ^
                // 7 = 155631.
                result = (result * 397) ^ ContactId.GetHashCode();
                result = (result * 397) ^ InvoiceId.GetHashCode();
                return result;
            }
        }
    }
}
