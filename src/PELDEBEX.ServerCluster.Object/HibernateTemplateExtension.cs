/*
 * Adds HibernateTemplate extension methods for writes by entity name, reads by Guid, a filtered
 * list of all rows and raw SQL updates. Almost every method wraps its arguments in a small
 * callback object and passes it to Execute or ExecuteFind. Those calls open or reuse a session and
 * call the callback's DoInHibernate. Update alone passes a lambda to ClassicHibernateTemplate
 * instead. Replicate, Update, Delete and RunSQLQuery call CheckWriteOperationAllowed before they
 * touch the session. The WithFilteredSession reads and the all-rows list first enable the filter
 * that FilteredSessionHelper sets up.
 */
using NHibernate;
using NHibernate.Metadata;
using System;
using System.Collections.Generic;
using Spring.Data.NHibernate.Generic;
using Spring.Data.NHibernate.Support;
using Spring.Stereotype;
using Spring;
using NHibernate.SqlCommand;
using ReplicateCallbacks;
using App.Persistence.SaveCallbacks;
using App.Persistence.EntitySaveCallbacks;
using FilteredGetCallbacks;
using FilteredLoadCallbacks;
using LoadCallbacks;
using GetCallbacks;
using CriteriaCallbacks;
using SqlUpdateCallbacks;

namespace PELDEBEX.ServerCluster.Object
{
    public static class HibernateTemplateExtension
    {
        /// <summary>
        /// 使用 ISession.Replicate 方法同步对象<br/>
        /// 复制由 obj 持有的持久化状态进入数据库，如果持久化实例拥有一个数据库中的相同标识符<br/>
        /// 你可以配置以何种方式更新或者忽略现存的行
        /// </summary>
        public static T Replicate<T>(this HibernateTemplate hibernateTemplate, T obj)
        {
            // LatestVersion is fixed here: when a row with the same identifier exists, NHibernate
            // overwrites it only if the passed object's version is newer. The true argument
            // exposes the native session to the callback.
            return hibernateTemplate.Execute(new ReplicateCallback<T>(hibernateTemplate, obj, ReplicationMode.LatestVersion), true);
        }

        /// <summary>
        /// 使用 ISession.Replicate 方法同步对象<br/>
        /// 复制由 obj 持有的持久化状态进入数据库，如果持久化实例拥有一个数据库中的相同标识符<br/>
        /// 你可以配置以何种方式更新或者忽略现存的行
        /// </summary>
        public static T Replicate<T>(this HibernateTemplate hibernateTemplate, string entityType, T obj)
        {
            // Names the entity explicitly, for a type mapped under more than one entity name. A
            // null or blank name makes the callback fall back to the type-based Replicate.
            return hibernateTemplate.Execute(new ReplicateCallback<T>(hibernateTemplate, entityType, obj, ReplicationMode.LatestVersion), true);
        }

        /// <summary>
        /// 存储对象<br/>
        /// </summary>
        public static T Save<T>(this HibernateTemplate hibernateTemplate, string entityType, T obj)
        {
            return hibernateTemplate.Execute(new SaveCallback<T>(hibernateTemplate, entityType, obj), true);
        }

        /// <summary>
        /// 更新对象<br/>
        /// </summary>
        public static T Update<T>(this HibernateTemplate hibernateTemplate, string entityType, T obj)
        {
            // Runs ISession.Update on the given entity so its existing row is updated.
            return hibernateTemplate.ClassicHibernateTemplate.Execute(session =>
            {
                // Spring throws here when writes are not allowed on this session, so
                // session.Update is never reached in that case.
                hibernateTemplate.ClassicHibernateTemplate.CheckWriteOperationAllowed(session);
                session.Update(entityType, obj);
                return obj;
            });
        }

        /// <summary>
        /// 删除对象<br/>
        /// </summary>
        public static T Delete<T>(this HibernateTemplate hibernateTemplate, string entityType, T obj)
        {
            return hibernateTemplate.Execute(new DeleteCallback<T>(hibernateTemplate, entityType, obj), true);
        }

        /// <summary>
        /// 使用 ISession.Get，返回指定类型实体对象<br/>
        /// 实体对象必须是<see cref="NHibernate"/>映射的
        /// </summary>
        public static T GetWithFilteredSession<T>(this HibernateTemplate hibernateTemplate, Guid id)
        {
            // Get returns null when no row has this id. The callback enables the session filter
            // before the lookup.
            return hibernateTemplate.Execute(new FilteredGetCallback<T>(id), true);
        }

        /// <summary>
        /// 使用 ISession.Get，返回指定类型实体对象<br/>
        /// 实体对象必须是<see cref="NHibernate"/>映射的
        /// </summary>
        /// <param name="entityType">表示实体对象的类型或者类名（指定类型对象存在多个表达形式时指定）</param>
        public static T GetWithFilteredSession<T>(this HibernateTemplate hibernateTemplate, string entityType, Guid id)
        {
            return hibernateTemplate.Execute(new FilteredGetCallback<T>(entityType, id), true);
        }

        /// <summary>
        /// 使用 ISession.Load，返回指定类型实体对象<br/>
        /// 实体对象必须是<see cref="NHibernate"/>映射的
        /// </summary>
        public static T LoadWithFilteredSession<T>(this HibernateTemplate hibernateTemplate, Guid id)
        {
            // Load may return an uninitialised proxy without querying, so a missing id shows up
            // only when the proxy is first used.
            return hibernateTemplate.Execute(new FilteredLoadCallback<T>(id), true);
        }

        /// <summary>
        /// 使用 ISession.Load，返回指定类型实体对象<br/>
        /// 实体对象必须是<see cref="NHibernate"/>映射的
        /// </summary>
        /// <param name="entityType">表示实体对象的类型或者类名（指定类型对象存在多个表达形式时指定）</param>
        public static T LoadWithFilteredSession<T>(this HibernateTemplate hibernateTemplate, string entityType, Guid id)
        {
            return hibernateTemplate.Execute(new FilteredLoadCallback<T>(entityType, id), true);
        }

        /// <summary>
        /// 使用 ISession.Load，返回指定类型实体对象<br/>
        /// 实体对象必须是<see cref="NHibernate"/>映射的
        /// </summary>
        /// <param name="entityType">表示实体对象的类型或者类名（指定类型对象存在多个表达形式时指定）</param>
        public static T Load<T>(this HibernateTemplate hibernateTemplate, string entityType, Guid id)
        {
            // Unlike LoadWithFilteredSession, LoadCallback uses the session as it is given and
            // never enables the filter.
            return hibernateTemplate.Execute(new LoadCallback<T>(entityType, id), true);
        }

        /// <summary>
        /// 使用 ISession.Get，返回指定类型实体对象<br/>
        /// 实体对象必须是<see cref="NHibernate"/>映射的
        /// </summary>
        /// <param name="entityType">表示实体对象的类型或者类名（指定类型对象存在多个表达形式时指定）</param>
        public static T Get<T>(this HibernateTemplate hibernateTemplate, string entityType, Guid id)
        {
            // GetCallback likewise reads through the session as given and returns null for an
            // unknown id.
            return hibernateTemplate.Execute(new GetCallback<T>(entityType, id), true);
        }

        /// <summary>
        /// 加载所有对象
        /// </summary>
        public static IList<T> LoadAllWithFilteredSession<T>(this HibernateTemplate hibernateTemplate)
        {
            // ExecuteFind is the list-returning counterpart of Execute. The criteria callback
            // enables the filter and applies the template's query settings before it lists.
            return hibernateTemplate.ExecuteFind(new CriteriaListCallback<T>(hibernateTemplate), true);
        }

        /// <summary>
        /// 执行SQL语句，返回影响的行数
        /// </summary>
        /// <param name="sqlQuery">SQL查询语句，例如：update EA_NAMED_REF_ATTRIBUTE set F_CODE = F_CODE + '+'</param>
        public static int RunSQLQuery(this HibernateTemplate hibernateTemplate, string sqlQuery)
        {
            // The SQL text runs exactly as passed, with no parameters. The row count from
            // ExecuteUpdate is returned, e.g. 3 when three rows change.
            return hibernateTemplate.Execute(new SqlUpdateCallback(hibernateTemplate, sqlQuery), true);
        }
    }
}
