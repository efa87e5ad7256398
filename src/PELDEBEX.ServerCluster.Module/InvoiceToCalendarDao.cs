/*
 * Data access object for InvoiceToCalendar records, inheriting all behaviour from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceToCalendarDao(
) : ObjectDao<InvoiceToCalendar>(), IInvoiceToCalendarDao
{
}
