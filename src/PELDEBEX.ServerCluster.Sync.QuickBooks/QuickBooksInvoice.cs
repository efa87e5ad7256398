/*
 * Holds one QuickBooks sales document from the Intuit IPP data model, kept as either an Invoice or
 * an Estimate, with two lists of Payment objects, under the string Id and Timestamp that
 * IObjectBase requires. InvoiceType decides which of the two document properties Entity hands out,
 * so callers that work through Entity must set InvoiceType to match the object they stored. Both
 * fields can hold objects at once, but only the selected one is visible through Entity.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    using System;
    using System.Collections.Generic;
    using Intuit.Ipp.Data;
    using Intuit.Ipp.DataService;
    using Object;

    [Serializable]
    public class QuickBooksInvoice: IObjectBase<String>
    {
        #region Fields

        private InvoiceType invoiceType;
        private Invoice invoice;
        private Estimate estimate;
        private IList<Payment> payments;
        private IList<Payment> removedPayments;
        private String id;
        private DateTime timestamp;

        #endregion

        #region Constructor

        public QuickBooksInvoice()
        {
            // Both lists start empty so payments can be added right after construction; the
            // setters can still replace them, including with null.
            Payments = new List<Payment>();
            RemovedPayments = new List<Payment>();
        }

        #endregion

        #region Properties

        public InvoiceType InvoiceType
        {
            get { return invoiceType; }
            set
            {
                invoiceType = value;
            }
        }

        public Invoice Invoice
        {
            get { return invoice; }
            set { invoice = value; }
        }

        public Estimate Estimate
        {
            get { return estimate; }
            set { estimate = value; }
        }

        public IList<Payment> Payments
        {
            get { return payments; }
            set { payments = value; }
        }

        public IList<Payment> RemovedPayments
        {
            get { return removedPayments; }
            set { removedPayments = value; }
        }

        public SalesTransaction Entity
        {
            get
            {
                // Entity picks by InvoiceType alone: Invoice returns the Invoice field, Estimate
                // returns the Estimate field, and any other value gives null; the chosen field may
                // itself still be null if it was never set.
                if (this.InvoiceType == InvoiceType.Invoice)
                {
                    return Invoice;
                }

                if (this.InvoiceType == InvoiceType.Estimate)
                {
                    return Estimate;
                }

                return null;
            }
        }

        #endregion

        #region IObjectBase Members

        public String Id
        {
            get { return id; }
            set
            {
                id = value;
            }
        }

        public DateTime Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        #endregion
    }
}
