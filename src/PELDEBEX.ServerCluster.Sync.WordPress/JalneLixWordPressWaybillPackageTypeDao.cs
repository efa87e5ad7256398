using Spring.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// IMPORTANT: the sql logic can influence the header comparer
	/// </summary>
	public class JalneLixWordPressWaybillPackageTypeDao : ObjectDao<JalneLixWordPressWaybillPackageType>, IJalneLixWordPressWaybillPackageTypeDao
	{
		public JalneLixWordPressWaybillPackageTypeDao()
		{
			// Same default name sort as the discount data access; the header comparer depends on
			// this query too.
			InitDefaultSort("name");
		}
	}
}
