using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// The data access object class of <see cref="JalneLixWordPressWaybillToContact"/>.
	/// </summary>
	public class JalneLixWordPressWaybillToContactDao : ObjectDao<JalneLixWordPressWaybillToContact>,
		IJalneLixWordPressWaybillToContactDao
	{
	}
}
