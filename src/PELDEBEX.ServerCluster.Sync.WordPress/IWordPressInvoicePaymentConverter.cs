/*
 * Contract converting an invoice payment in both directions between InvoicePayment and
 * WordPressInvoicePayment, each call given the parent invoice of the target side.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoicePaymentConverter
    {
        /// <summary>
        /// The trailing target payment is optional and defaults to null; the same holds for
        /// ConvertWordPressToJalneLix.
        /// </summary>
        WordPressInvoicePayment ConvertJalneLixToWordPress(
            InvoicePayment invoicePayment,
            WordPressInvoice wordPressInvoice,
            WordPressInvoicePayment wordPressInvoicePayment = null);

        InvoicePayment ConvertWordPressToJalneLix(
            WordPressInvoicePayment wordPressInvoicePayment,
            InvoiceBase invoiceBase,
            InvoicePayment invoicePayment = null);
    }
}
