using Spring.Stereotype;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Spring-registered data access object for JalneLix's tracking records of WordPress invoices.
	/// </summary>
	[Repository]
	public class JalneLixWordPressInvoiceDao : ObjectDao<JalneLixWordPressInvoice>,
		IJalneLixWordPressInvoiceDao
	{
	}
}
