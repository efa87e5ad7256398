namespace PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

/// <summary>
/// Data access for JalneLixWordPressProjectType records; every call runs in a transaction.
/// </summary>
[Transactional]
public class JalneLixWordPressProjectTypeDao : ObjectDao<JalneLixWordPressProjectType>, IJalneLixWordPressProjectTypeDao
{
}
