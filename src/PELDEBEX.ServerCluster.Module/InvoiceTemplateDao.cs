/*
 * Data access object for InvoiceTemplate records, inheriting all behaviour from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceTemplateDao(
) : ObjectDao<InvoiceTemplate>(), IInvoiceTemplateDao
{
}
