/*
 * Data access object for InvoiceToContact records, inheriting all behaviour from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceToContactDao(
) : ObjectDao<InvoiceToContact>(), IInvoiceToContactDao
{
}
