namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// The invoice payment side of a QuickBooks company, online or desktop (see
    /// IQuickBooksOnlineInvoicePaymentEntityService and IQuickBooksDesktopInvoicePaymentEntityService).
    /// </summary>
    public interface IQuickBooksInvoicePaymentEntityService : IQuickBooksEntityService<QuickBooksInvoicePayment>
    {
    }
}
