/*
 * Data access object for InvoiceStatus records, inheriting all behaviour from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceStatusDao(
) : ObjectDao<InvoiceStatus>(), IInvoiceStatusDao
{
}
