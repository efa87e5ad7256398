/*
 * History data access for InvoiceToContactHistory records, inheriting all behaviour from
 * ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceToContactHistoryDao(
) : ObjectHistoryDao<InvoiceToContactHistory>(), IInvoiceToContactHistoryDao
{
}
