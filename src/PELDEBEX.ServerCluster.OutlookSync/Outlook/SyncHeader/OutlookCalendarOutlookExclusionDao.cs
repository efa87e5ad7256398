/*
 * Data access for OutlookCalendarOutlookExclusion records; all of its behaviour is inherited from
 * the generic ObjectDao base class.
 */
using NHibernate;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
  public class OutlookCalendarOutlookExclusionDao : ObjectDao<OutlookCalendarOutlookExclusion>, IOutlookCalendarOutlookExclusionDao
  {
    #region Constructor
    public OutlookCalendarOutlookExclusionDao()
    {
    }
    #endregion
  }
}
