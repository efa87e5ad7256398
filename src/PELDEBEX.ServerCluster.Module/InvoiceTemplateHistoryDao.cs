/*
 * History data access for InvoiceTemplateHistory records, inheriting all behaviour from
 * ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceTemplateHistoryDao(
) : ObjectHistoryDao<InvoiceTemplateHistory>(), IInvoiceTemplateHistoryDao
{
}
