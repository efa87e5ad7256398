/*
 * History data access for InvoiceToCompanyHistory records, inheriting all behaviour from
 * ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceToCompanyHistoryDao(
) : ObjectHistoryDao<InvoiceToCompanyHistory>(), IInvoiceToCompanyHistoryDao
{
}
