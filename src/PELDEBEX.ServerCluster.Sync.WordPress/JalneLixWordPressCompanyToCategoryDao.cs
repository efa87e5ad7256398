/*
 * Data-access object for JalneLixWordPressCompanyToCategory; all its behaviour comes from
 * ObjectDao.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class JalneLixWordPressCompanyToCategoryDao : PELDEBEX.ServerCluster.Object.ObjectDao<JalneLixWordPressCompanyToCategory>, IJalneLixWordPressCompanyToCategoryDao
{
}
