/*
 * Declares two-way conversion between InvoiceToContact and WordPressInvoiceToContact on top of
 * ISyncEntityConvertService, whose type arguments are long, InvoiceToContact and
 * WordPressInvoiceToContact.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoiceToContactConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoiceToContactConvertService : ISyncEntityConvertService<long, InvoiceToContact, WordPressInvoiceToContact>
    {
        /// <summary>
        /// Callers may omit the WordPressInvoiceToContact argument, which then defaults to null.
        /// </summary>
        WordPressInvoiceToContact ConvertInvoiceToContactToWordPressInvoiceToContact(InvoiceToContact invoiceToContact, WordPressInvoiceToContact wordPressInvoiceToContact = null);
        /// <summary>
        /// This is the reverse direction, and its InvoiceToContact argument likewise defaults to
        /// null when omitted.
        /// </summary>
        InvoiceToContact ConvertWordPressToJalneLix(WordPressInvoiceToContact wordPressInvoiceToContact, InvoiceToContact invoiceToContact = null);
    }
}
