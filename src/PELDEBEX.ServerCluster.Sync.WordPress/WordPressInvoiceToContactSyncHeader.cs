/*
 * Extends LongIdSyncHeader with a contact id and an invoice id and gives the header value
 * equality. The typed Equals requires the inherited header comparison to pass before comparing the
 * two ids. Equals(object) filters on reference, null and exact type, the operators all end in
 * Equals, and GetHashCode mixes the inherited hash with both ids.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressInvoiceToContactSyncHeader : LongIdSyncHeader
    {
        private long contactId;
        [DataMember]
        public long ContactId
        {
            get { return contactId; }
            set { contactId = value; }
        }

        private long invoiceId;
        [DataMember]
        public long InvoiceId
        {
            get { return invoiceId; }
            set { invoiceId = value; }
        }

        public bool Equals(WordPressInvoiceToContactSyncHeader other)
        {
            // Inherited header data must match first, then both ids, so a header with contact 5
            // and invoice 7 differs from one with contact 7 and invoice 5.
            if (!base.Equals(other)) return false;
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

            // Runtime types must be identical, so a subclass instance never equals a plain header
            // even when its ids match.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            WordPressInvoiceToContactSyncHeader o = (WordPressInvoiceToContactSyncHeader)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressInvoiceToContactSyncHeader obj1, WordPressInvoiceToContactSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Casting to object keeps these as reference null tests; without the casts the
            // comparison would recurse into this operator.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceToContactSyncHeader obj1, WordPressInvoiceToContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressInvoiceToContactSyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceToContactSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Calls Equals on the header operand so its override decides, whichever side it stands on.
        /// </summary>
        public static bool operator ==(object obj1, WordPressInvoiceToContactSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressInvoiceToContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the inherited header hash; each step multiplies by 397 under
                // unchecked, letting overflow wrap, and XORs in the next id.
                int result = base.GetHashCode();
                result = (result * 397) ^ ContactId.GetHashCode();
                result = (result * 397) ^ InvoiceId.GetHashCode();
                return result;
            }
        }
    }
}
