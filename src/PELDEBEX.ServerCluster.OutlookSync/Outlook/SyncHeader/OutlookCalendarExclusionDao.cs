/*
 * Data access for OutlookCalendarExclusion records; every query and save operation is inherited
 * unchanged from the generic ObjectDao base.
 */
using NHibernate;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
  public class OutlookCalendarExclusionDao : ObjectDao<OutlookCalendarExclusion>, IOutlookCalendarExclusionDao
  {
    #region Constructor
    public OutlookCalendarExclusionDao()
    {
    }
    #endregion    
  }
}
