/*
 * Stores JalneLixWordPressContactToCompany records entirely through inherited ObjectDao behaviour,
 * with no members added.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressContactToCompanyDao : ObjectDao<JalneLixWordPressContactToCompany>, IJalneLixWordPressContactToCompanyDao
    {

    }
}
