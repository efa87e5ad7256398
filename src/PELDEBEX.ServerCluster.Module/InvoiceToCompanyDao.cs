/*
 * Data access object for InvoiceToCompany records, inheriting all behaviour from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceToCompanyDao(
) : ObjectDao<InvoiceToCompany>(), IInvoiceToCompanyDao
{
}
