using System;
using Spring.Data.NHibernate;
using Spring.Data.NHibernate.Generic.Support;
using NHibernate;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// 历史对象 DAO。
    /// </summary>
    public class ObjectHistoryDao<T> : ObjectDao<T>, IObjectHistoryDao<T> where T : class, IObjectBase, IHistoryBase
    {
    }
}
