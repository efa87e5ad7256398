/*
 * History data access for InvoiceProductHistory records, inheriting all behaviour from
 * ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceProductHistoryDao(
) : ObjectHistoryDao<InvoiceProductHistory>(), IInvoiceProductHistoryDao
{
}
