/*
 * Adds an invoice number and an InvoiceType to the string-keyed SyncHeader base. Both properties
 * carry [DataMember], so data contract serialization writes them; [Serializable] covers
 * serializers that walk fields instead.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    using System;
    using System.Runtime.Serialization;
    using Object;

    [Serializable]
    [DataContract]
    public class QuickBooksInvoiceHeader: SyncHeader<String>
    {
        #region Fields

        private String invoiceNumber;
        private InvoiceType invoiceType;

        #endregion

        [DataMember]
        public String InvoiceNumber
        {
            get { return invoiceNumber; }
            set { invoiceNumber = value; }
        }

        [DataMember]
        public InvoiceType InvoiceType
        {
            get { return invoiceType; }
            set { invoiceType = value; }
        }

        public QuickBooksInvoiceHeader()
        {
        }
    }
}
