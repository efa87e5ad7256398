/*
 * History data access for InvoiceStatusHistory records, inheriting all behaviour from
 * ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceStatusHistoryDao(
) : ObjectHistoryDao<InvoiceStatusHistory>(), IInvoiceStatusHistoryDao
{
}
