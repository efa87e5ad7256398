/*
 * Data access object for InvoiceToEmail records, inheriting all behaviour from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceToEmailDao(
) : ObjectDao<InvoiceToEmail>(), IInvoiceToEmailDao
{
}
