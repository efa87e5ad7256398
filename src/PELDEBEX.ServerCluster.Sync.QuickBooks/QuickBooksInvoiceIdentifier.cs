/*
 * Identifies a QuickBooks document by the pair of InvoiceType and string id, so an invoice and an
 * estimate sharing an id stay distinct. Instances are immutable, and Equals, the three ==/!=
 * operator pairs and GetHashCode all compare the same two values, which lets the type act as a
 * dictionary key or set member.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    using System;

    public class QuickBooksInvoiceIdentifier: IEquatable<QuickBooksInvoiceIdentifier>
    {
        #region Fields

        private readonly String invoiceId;
        private readonly InvoiceType invoiceType;

        #endregion

        #region Constructor

        public QuickBooksInvoiceIdentifier(InvoiceType invoiceType, String invoiceId)
        {
            this.invoiceType = invoiceType;
            this.invoiceId = invoiceId;
        }

        #endregion

        #region Properties

        public String InvoiceId
        {
            get { return invoiceId; }
        }

        public InvoiceType InvoiceType
        {
            get { return invoiceType; }
        }

        #endregion

        #region IEquatable Members

        public Boolean Equals(QuickBooksInvoiceIdentifier other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Ordinal string comparison plus enum comparison: (Invoice, "12") equals another
            // (Invoice, "12") but not (Estimate, "12") or (Invoice, "012").
            return InvoiceId == other.InvoiceId && InvoiceType == other.InvoiceType;
        }

        #endregion

        #region Object Overrides

        public override Boolean Equals(Object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // Requires an exact type match, so an instance of a derived class never equals a
            // base-class instance even when both values agree.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            var o = (QuickBooksInvoiceIdentifier) obj;
            return Equals(o);
        }

        #endregion

        #region Operator ==

        public static bool operator ==(QuickBooksInvoiceIdentifier obj1, QuickBooksInvoiceIdentifier obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Casting to Object makes == here a plain reference check, since Object declares no
            // operators; comparing the typed values to null would call back into these overloads.
            if (((Object) obj1 == null) || ((Object) obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(QuickBooksInvoiceIdentifier obj1, QuickBooksInvoiceIdentifier obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(QuickBooksInvoiceIdentifier obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((Object) obj1 == null || obj2 == null)
            {
                return false;
            }

            // Goes through Equals(Object), so a non-null obj2 of any other type yields false.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(QuickBooksInvoiceIdentifier obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, QuickBooksInvoiceIdentifier obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || (Object) obj2 == null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, QuickBooksInvoiceIdentifier obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

        public override int GetHashCode()
        {
            // Since 0 * 397 is 0, the result is (type hash * 397) XOR id hash; for example, a type
            // hash of 1 and an id hash h give 397 ^ h. The id hash is taken without a null check,
            // so an identifier built with a null id throws here.
            return unchecked(((0 * 397) ^ invoiceType.GetHashCode()) * 397) ^ invoiceId.GetHashCode();
        }
    }
}
