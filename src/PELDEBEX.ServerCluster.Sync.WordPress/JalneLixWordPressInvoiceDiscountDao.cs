/*
 * Adds no members; data access for JalneLixWordPressInvoiceDiscount comes entirely from the
 * ObjectDao base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class JalneLixWordPressInvoiceDiscountDao : ObjectDao<JalneLixWordPressInvoiceDiscount>, IJalneLixWordPressInvoiceDiscountDao
	{
	}
}
