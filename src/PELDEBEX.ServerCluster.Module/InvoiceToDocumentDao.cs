/*
 * Data access object for InvoiceToDocument records, inheriting all behaviour from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceToDocumentDao(
) : ObjectDao<InvoiceToDocument>(), IInvoiceToDocumentDao
{
}
