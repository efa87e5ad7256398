/*
 * History data access for InvoiceTermHistory records, inheriting all behaviour from
 * ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceTermHistoryDao(
) : ObjectHistoryDao<InvoiceTermHistory>(), IInvoiceTermHistoryDao
{
}
