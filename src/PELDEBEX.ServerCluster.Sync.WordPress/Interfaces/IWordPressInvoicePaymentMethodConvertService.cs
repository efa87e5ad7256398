/*
 * Declares conversion between InvoicePaymentMethod and WordPressInvoicePaymentMethod on top of the
 * generic convert contract.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoicePaymentMethodConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoicePaymentMethodConvertService : ISyncEntityConvertService<long, InvoicePaymentMethod, WordPressInvoicePaymentMethod>
    {
        /// <summary>
        /// Maps an InvoicePaymentMethod to a WordPressInvoicePaymentMethod; an optional existing
        /// target defaults to null.
        /// </summary>
        WordPressInvoicePaymentMethod ConvertInvoicePaymentMethodToWordPressInvoicePaymentMethod(InvoicePaymentMethod invoicePaymentMethod, WordPressInvoicePaymentMethod wordPressInvoicePaymentMethod = null);
        /// <summary>
        /// Inverse mapping, with an optional InvoicePaymentMethod defaulting to null.
        /// </summary>
        InvoicePaymentMethod ConvertWordPressToJalneLix(WordPressInvoicePaymentMethod wordPressInvoicePaymentMethod, InvoicePaymentMethod invoicePaymentMethod = null);
    }
}
