/*
 * Data access object for InvoicePaymentMethod records, inheriting all behaviour from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class InvoicePaymentMethodDao(
) : ObjectDao<InvoicePaymentMethod>(), IInvoicePaymentMethodDao
{
}
