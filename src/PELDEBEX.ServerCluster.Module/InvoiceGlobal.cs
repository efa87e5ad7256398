/*
 * Process-wide static holders for invoice reference lists, the company record and a preview
 * string. Every value starts null until some caller assigns it. A setter replaces the whole
 * reference, so all readers see whichever list or object was assigned last.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceGlobal
    {
        /// <summary>
        /// Statics are shared by every caller in the application domain, and the shown code adds no
        /// locking around reads or assignments.
        /// </summary>
        private static IList<InvoiceStatus> _statuses;
        private static IList<InvoiceProduct> _products;
        private static IList<InvoiceTerm> _terms;
        private static IList<InvoiceTemplate> _templates;
        private static IList<InvoiceDiscount> _discounts;
        private static IList<InvoicePaymentMethod> _paymentMethods;
        private static InvoiceCompany _invoiceCompany;
        private static string _invoicePreviewString;

        public static IList<InvoiceStatus> InvoiceStatuses
        {
            get { return _statuses; }
            set { _statuses = value; }
        }

        public static IList<InvoiceProduct> InvoiceProducts
        {
            get { return _products; }
            set { _products = value; }
        }

        public static IList<InvoiceTerm> InvoiceTerms
        {
            get { return _terms; }
            set { _terms = value; }
        }

        public static IList<InvoiceTemplate> InvoiceTemplates
        {
            get { return _templates; }
            set { _templates = value; }
        }

        public static IList<InvoiceDiscount> InvoiceDiscounts
        {
            get { return _discounts; }
            set { _discounts = value; }
        }

        public static IList<InvoicePaymentMethod> InvoicePaymentMethods
        {
            get { return _paymentMethods; }
            set { _paymentMethods = value; }
        }

        public static InvoiceCompany InvoiceCompany
        {
            get { return _invoiceCompany; }
            set { _invoiceCompany = value; }
        }

        /// <summary>
        /// A plain string kept beside the lists, set and read like the other statics.
        /// </summary>
        public static string InvoicePreviewString
        {
            get { return _invoicePreviewString; }
            set { _invoicePreviewString = value; }
        }
    }
}
