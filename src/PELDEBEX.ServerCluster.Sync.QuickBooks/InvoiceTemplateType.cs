/*
 * Four invoice template kinds numbered 1 to 4, so the default value 0 names no member.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public enum InvoiceTemplateType
    {
        IntuitPackingSlip = 1,
        IntuitProductInvoice = 2,
        IntuitProjessionalInvoice = 3,
        IntuitServiceInvoice = 4,
    }
}
