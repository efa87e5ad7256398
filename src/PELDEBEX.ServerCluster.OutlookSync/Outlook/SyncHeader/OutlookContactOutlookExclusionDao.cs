/*
 * Data access for OutlookContactOutlookExclusion records; it declares nothing of its own, so all
 * behaviour is inherited from ObjectDao.
 */
using NHibernate;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
  public class OutlookContactOutlookExclusionDao : ObjectDao<OutlookContactOutlookExclusion>, IOutlookContactOutlookExclusionDao
  {
    #region Constructor
    public OutlookContactOutlookExclusionDao()
    {
    }
    #endregion
  }
}
