/*
 * Data access object for stored WordPress project custom-field records; every operation is
 * inherited from ObjectDao, and the class only binds that base to its own interface.
 */
using Spring.Data.Common;
using Spring.Data.Generic;
using Spring.Objects.Factory.Config;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.WordPress;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressProjectCustomFieldDao : ObjectDao<JalneLixWordPressProjectCustomField>, IJalneLixWordPressProjectCustomFieldDao
    {
        #region Constructors

        public JalneLixWordPressProjectCustomFieldDao()
		{
        }
        #endregion

    }
}
