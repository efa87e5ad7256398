using System;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoiceDiscountConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoiceDiscountConvertService : ISyncEntityConvertService<long, InvoiceDiscount, WordPressInvoiceDiscount>
    {
        WordPressInvoiceDiscount ConvertInvoiceDiscountToWordPressInvoiceDiscount(InvoiceDiscount invoiceDiscount, WordPressInvoiceDiscount wordPressInvoiceDiscount = null);
        InvoiceDiscount ConvertWordPressToJalneLix(WordPressInvoiceDiscount wordPressInvoiceDiscount, InvoiceDiscount invoiceDiscount = null);
    }
}
