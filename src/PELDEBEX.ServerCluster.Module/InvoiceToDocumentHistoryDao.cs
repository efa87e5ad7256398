/*
 * History data access for InvoiceToDocumentHistory records, inheriting all behaviour from
 * ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceToDocumentHistoryDao(
) : ObjectHistoryDao<InvoiceToDocumentHistory>(), IInvoiceToDocumentHistoryDao
{
}
