/*
 * Data access object for InvoiceTerm records, inheriting all behaviour from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceTermDao(
) : ObjectDao<InvoiceTerm>(), IInvoiceTermDao
{
}
