/*
 * Data access for OutlookEmailExclusion records, with all queries and saves inherited from the
 * generic ObjectDao base.
 */
using NHibernate;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
  public class OutlookEmailExclusionDao : ObjectDao<OutlookEmailExclusion>, IOutlookEmailExclusionDao
  {
    #region Constructor
    public OutlookEmailExclusionDao()
    {
    }
    #endregion    
  }
}
