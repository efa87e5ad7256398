/*
 * Turns an InvoiceBase into a serializable row for invoice lists, and wraps a ListResponse of
 * those rows in a list view model with its footer turned on. The copying constructor reads each
 * invoice field once and writes it through the matching property. Every property except Type goes
 * through SetValue with its own name. After construction the row holds no reference to the
 * invoice, so later edits on either side do not show up in the other.
 */
using System;

using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// With [DataContract], DataContract serialization writes only members marked [DataMember], and
    /// every property declared in this class carries that mark.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvoiceBaseListView : EntityListView
    {
        /// <summary>
        /// Leaves every field at its default: null strings and currencies, DateTime.MinValue dates,
        /// zero amounts and null delivery times.
        /// </summary>
        public InvoiceBaseListView()
        {

        }

        /// <summary>
        /// Copies values as they are, with no conversion or recalculation, so Balance,
        /// PreviousBalance and Total come straight from the invoice. The first block fills members
        /// inherited from EntityListView and the second fills the invoice-specific ones. A null
        /// invoice throws NullReferenceException on the first read.
        /// </summary>
        public InvoiceBaseListView(InvoiceBase invoice)
        {
            Type           = invoice.Type;
            Id             = invoice.Id;
            Version        = invoice.Version;
            CreatedBy      = invoice.CreatedBy;
            CreatedOn      = invoice.CreatedOn;
            ModifiedBy     = invoice.ModifiedBy;
            ModifiedOn     = invoice.ModifiedOn;
            OwnerId        = invoice.OwnerId;

            InvoiceNumber     = invoice.InvoiceNumber;
            FirstName         = invoice.FirstName;
            LastName          = invoice.LastName;
            CompanyName       = invoice.CompanyName;
            Date              = invoice.Date;
            DueDate           = invoice.DueDate;
            Balance           = invoice.Balance;
            PreviousBalance   = invoice.PreviousBalance;
            Total             = invoice.Total;
            DeliveryStartTime = invoice.DeliveryStartTime;
            DeliveryEndTime   = invoice.DeliveryEndTime;
            Status            = invoice.Status;
            Currency          = invoice.Currency;
            DisplayCurrency   = invoice.DisplayCurrency;
        }


        /// <summary>
        /// Unlike every other property here, Type is a bare auto-property and does not pass through
        /// SetValue.
        /// </summary>
        [DataMember]
        public InvoiceType Type { get; set; }

        private string m_invoiceNumber;
        [DataMember]
        public string InvoiceNumber
        {
            get { return m_invoiceNumber; }
            // Each setter passes its backing field by reference, together with the property name,
            // to SetValue, so anything done on a change happens there and not in this class.
            set { this.SetValue(ref m_invoiceNumber, value, nameof(InvoiceNumber)); }
        }

        private string m_firstName;
        [DataMember]
        public string FirstName
        {
            get { return m_firstName; }
            set { this.SetValue(ref m_firstName, value, nameof(FirstName)); }
        }

        private string m_lastName;
        [DataMember]
        public string LastName
        {
            get { return m_lastName; }
            set { this.SetValue(ref m_lastName, value, nameof(LastName)); }
        }

        private string m_companyName;
        [DataMember]
        public string CompanyName
        {
            get { return m_companyName; }
            set { this.SetValue(ref m_companyName, value, nameof(CompanyName)); }
        }

        private DateTime m_date;
        [DataMember]
        public DateTime Date
        {
            get { return m_date; }
            set { this.SetValue(ref m_date, value, nameof(Date)); }
        }

        private DateTime m_dueDate;
        [DataMember]
        public DateTime DueDate
        {
            get { return m_dueDate; }
            set { this.SetValue(ref m_dueDate, value, nameof(DueDate)); }
        }

        private decimal m_balance;
        [DataMember]
        public decimal Balance
        {
            get { return m_balance; }
            set { this.SetValue(ref m_balance, value, nameof(Balance)); }
        }
        
        private decimal m_previousBalance;

        [DataMember]
        public decimal PreviousBalance
        {
            get { return m_previousBalance; }
            set { this.SetValue(ref m_previousBalance, value, nameof(PreviousBalance)); }
        }

        private decimal m_total;
        [DataMember]
        public decimal Total
        {
            get { return m_total; }
            set { this.SetValue(ref m_total, value, nameof(Total)); }
        }

        /// <summary>
        /// Nullable, so a null delivery time on the invoice stays null here instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? m_deliveryStartTime;
        [DataMember]
        public DateTime? DeliveryStartTime
        {
            get { return m_deliveryStartTime; }
            set { this.SetValue(ref m_deliveryStartTime, value, nameof(DeliveryStartTime)); }
        }

        private DateTime? m_deliveryEndTime;
        [DataMember]
        public DateTime? DeliveryEndTime
        {
            get { return m_deliveryEndTime; }
            set { this.SetValue(ref m_deliveryEndTime, value, nameof(DeliveryEndTime)); }
        }

        private InvoiceStatus m_status;
        [DataMember]
        public InvoiceStatus Status
        {
            get { return m_status; }
            set { this.SetValue(ref m_status, value, nameof(Status)); }
        }

        private Property.Currency m_currency;
        [DataMember]
        public Property.Currency Currency
        {
            get { return m_currency; }
            set { this.SetValue(ref m_currency, value, nameof(Currency)); }
        }

        private Property.Currency m_displayCurrency;
        [DataMember]
        public Property.Currency DisplayCurrency
        {
            get { return m_displayCurrency; }
            set { this.SetValue(ref m_displayCurrency, value, nameof(DisplayCurrency)); }
        }

        /// <summary>
        /// Returns InvoiceNumber, which is null for a row built with the parameterless constructor
        /// and never filled.
        /// </summary>
        public override string ToString()
        {
            return this.InvoiceNumber;
        }
    }

    [Serializable]
    [DataContract]
    public class InvoiceBaseListViewModel : ListViewModelBase<InvoiceBaseListView>
    {
        /// <summary>
        /// The base constructor receives the list response first, and only then is ShowFooter set,
        /// so every model created this way has the footer on.
        /// </summary>
        public InvoiceBaseListViewModel(ListResponse<InvoiceBaseListView> listViews)
            : base(listViews)
        {
            this.ShowFooter = true;
        }
    }
}
