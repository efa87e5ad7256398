/*
 * History data access for InvoiceToEmailHistory records, inheriting all behaviour from
 * ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceToEmailHistoryDao(
) : ObjectHistoryDao<InvoiceToEmailHistory>(), IInvoiceToEmailHistoryDao
{
}
