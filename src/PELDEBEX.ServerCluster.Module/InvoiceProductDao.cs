/*
 * Data access object for InvoiceProduct records, inheriting all behaviour from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceProductDao(
) : ObjectDao<InvoiceProduct>(), IInvoiceProductDao
{
}
