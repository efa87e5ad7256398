/*
 * Plain carrier for one payment: id, creation, modification and payment dates, a decimal Amount, a
 * method name, a description, and the invoice id, invoice number and customer id it refers to. A
 * new instance has null strings, Amount 0 and DateTime.MinValue in all three date fields, so an
 * unset date looks like a real one unless callers check for that value.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    using System;

    public class QuickBooksPaymentAgent
    {
        #region Fields

        private String id;
        private DateTime createdOn;
        private DateTime modifiedOn;
        private DateTime date;
        /// <summary>
        /// Decimal with no sign or range check; a zero Amount cannot be told apart from one never
        /// set.
        /// </summary>
        private decimal amount;
        private String paymentMethodName;
        private String description;
        /// <summary>
        /// Both InvoiceId and InvoiceNumber are kept; nothing here checks that they name the same
        /// invoice or that it belongs to CustomerId.
        /// </summary>
        private String invoiceId;
        private String invoiceNumber;
        private String customerId;

        #endregion

        public String Id
        {
            get { return id; }
            set { id = value; }
        }

        public DateTime CreatedOn
        {
            get { return createdOn; }
            set { createdOn = value; }
        }

        public DateTime ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public decimal Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        public String PaymentMethodName
        {
            get { return paymentMethodName; }
            set { paymentMethodName = value; }
        }

        public String Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public String InvoiceId
        {
            get { return invoiceId; }
            set { invoiceId = value; }
        }

        public String InvoiceNumber
        {
            get { return invoiceNumber; }
            set { invoiceNumber = value; }
        }

        public String CustomerId
        {
            get { return this.customerId; }
            set { this.customerId = value; }
        }

        public QuickBooksPaymentAgent()
        {
        }
    }
}
