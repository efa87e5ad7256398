/*
 * History data access for InvoicePaymentMethodHistory records, inheriting all behaviour from
 * ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoicePaymentMethodHistoryDao(
) : ObjectHistoryDao<InvoicePaymentMethodHistory>(), IInvoicePaymentMethodHistoryDao
{
}
