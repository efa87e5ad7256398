/*
 * History data access for InvoiceToCalendarHistory records, inheriting all behaviour from
 * ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceToCalendarHistoryDao(
) : ObjectHistoryDao<InvoiceToCalendarHistory>(), IInvoiceToCalendarHistoryDao
{
}
