using Spring.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// IMPORTANT: the sql logic can influence the header comparer
	/// </summary>
	public class JalneLixWordPressWaybillDiscountDao : ObjectDao<JalneLixWordPressWaybillDiscount>, IJalneLixWordPressWaybillDiscountDao
	{
		public JalneLixWordPressWaybillDiscountDao()
		{
			// Rows come back ordered by name by default; the header comparer relies on this query,
			// so a change of sort can change what the comparer sees.
			InitDefaultSort("name");
		}
	}
}
