/*
 * Data access for OutlookCategoryExclusion records, relying on the generic ObjectDao base for all
 * queries and saves.
 */
using NHibernate;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
  public class OutlookCategoryExclusionDao : ObjectDao<OutlookCategoryExclusion>, IOutlookCategoryExclusionDao
  {
    #region Constructor
    public OutlookCategoryExclusionDao()
    {
    }
    #endregion    
  }
}
