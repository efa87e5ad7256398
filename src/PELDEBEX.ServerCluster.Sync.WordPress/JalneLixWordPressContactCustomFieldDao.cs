/*
 * Persists JalneLix WordPress contact custom field records entirely through the inherited
 * ObjectDao.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressContactCustomFieldDao : Object.ObjectDao<JalneLixWordPressContactCustomField>, IJalneLixWordPressContactCustomFieldDao
    {
    }
}
