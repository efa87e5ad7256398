/*
 * Data access for OutlookContactExclusion records, with every operation inherited from the generic
 * ObjectDao base.
 */
using NHibernate;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
  public class OutlookContactExclusionDao : ObjectDao<OutlookContactExclusion>, IOutlookContactExclusionDao
  {
    #region Constructor
    public OutlookContactExclusionDao()
    {
    }
    #endregion 
  }
}
