/*
 * Declares conversion between InvoiceBase and WordPressInvoice on top of the generic convert
 * contract typed on long, InvoiceBase and WordPressInvoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoiceConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoiceConvertService : ISyncEntityConvertService<long, InvoiceBase, WordPressInvoice>
    {
        /// <summary>
        /// Maps an InvoiceBase to a WordPressInvoice; an optional existing target defaults to null.
        /// </summary>
        WordPressInvoice ConvertInvoiceToWordPressInvoice(InvoiceBase invoiceBase, WordPressInvoice wordPressInvoice = null);
        /// <summary>
        /// Inverse mapping, named differently from the ConvertWordPressToJalneLix methods of the
        /// other convert services here; the optional InvoiceBase defaults to null.
        /// </summary>
        InvoiceBase ConvertWordPressInvoiceToJalneLixInvoice(WordPressInvoice wordPressInvoice, InvoiceBase invoiceBase = null);
    }
}
