/*
 * Data access for OutlookCalendarHeaderPair records, adding a way to run a SQL statement directly
 * on the DAO's NHibernate session.
 */
using NHibernate;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
  public class OutlookCalendarHeaderPairDao : ObjectDao<OutlookCalendarHeaderPair>, IOutlookCalendarHeaderPairDao
  {
    public int ExecuteSql(string sql)
    {
      // The statement runs as written, and ExecuteUpdate returns the number of rows it affected.
      return Session.CreateSQLQuery(sql).ExecuteUpdate();
    }

    #region Constructor
    public OutlookCalendarHeaderPairDao()
    {
    }
    #endregion
  }
}
