/*
 * Data access for OutlookCategoryOutlookExclusion records; it adds nothing to the generic
 * ObjectDao base, so all behaviour is inherited.
 */
using NHibernate;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
  public class OutlookCategoryOutlookExclusionDao : ObjectDao<OutlookCategoryOutlookExclusion>, IOutlookCategoryOutlookExclusionDao
  {
    #region Constructor
    public OutlookCategoryOutlookExclusionDao()
    {
    }
    #endregion
  }
}
