using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

/// <summary>
/// Storage for local copies of company-to-project form entries; all behaviour comes from ObjectDao.
/// </summary>
public class JalneLixWordPressCompanyToProjectDao : ObjectDao<JalneLixWordPressCompanyToProject>, IJalneLixWordPressCompanyToProjectDao
{
}
