/*
 * Data access for OutlookEmailOutlookExclusion records, with every operation inherited from the
 * generic ObjectDao base class.
 */
using NHibernate;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
  public class OutlookEmailOutlookExclusionDao : ObjectDao<OutlookEmailOutlookExclusion>, IOutlookEmailOutlookExclusionDao
  {
    #region Constructor
    public OutlookEmailOutlookExclusionDao()
    {
    }
    #endregion
  }
}
