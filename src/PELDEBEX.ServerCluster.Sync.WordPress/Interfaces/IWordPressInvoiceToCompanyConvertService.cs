using Microsoft.Extensions.Logging;
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoiceToCompanyConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoiceToCompanyConvertService : ISyncEntityConvertService<long, InvoiceToCompany, WordPressInvoiceToCompany>
    {
        WordPressInvoiceToCompany ConvertInvoiceToCompanyToWordPressInvoiceToCompany(InvoiceToCompany invoiceToCompany, WordPressInvoiceToCompany wordPressInvoiceToCompany = null);
        InvoiceToCompany ConvertWordPressToJalneLix(WordPressInvoiceToCompany wordPressInvoiceToCompany, InvoiceToCompany invoiceToCompany = null);
    }
}
