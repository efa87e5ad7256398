/*
 * History data access for InvoiceTaxHistory records, inheriting all behaviour from
 * ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceTaxHistoryDao(
) : ObjectHistoryDao<InvoiceTaxHistory>(), IInvoiceTaxHistoryDao
{
}
