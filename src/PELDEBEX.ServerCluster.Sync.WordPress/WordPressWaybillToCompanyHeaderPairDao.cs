using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// The data access object class of <see cref="WordPressWaybillToCompanyHeaderPair"/> in WordPress.
	/// </summary>
	public class WordPressWaybillToCompanyHeaderPairDao : ObjectDao<WordPressWaybillToCompanyHeaderPair>, IWordPressWaybillToCompanyHeaderPairDao
	{
	}
}
