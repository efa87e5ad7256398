/*
 * Data access for OutlookCategoryHeaderPair records that can also run a SQL statement on the
 * current NHibernate session.
 */
using NHibernate;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
  public class OutlookCategoryHeaderPairDao : ObjectDao<OutlookCategoryHeaderPair>, IOutlookCategoryHeaderPairDao
  {
    public int ExecuteSql(string sql)
    {
      // The SQL text is executed as given, and the affected row count comes back from
      // ExecuteUpdate.
      return Session.CreateSQLQuery(sql).ExecuteUpdate();
    }

    #region Constructor
    public OutlookCategoryHeaderPairDao()
    {
    }
    #endregion
  }
}
