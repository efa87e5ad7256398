/*
 * Typed DAO for one entity type T keyed by Guid, built on Spring's HibernateTemplate and the
 * NHibernate session. The reads (LoadAll, Get, Load and the parameterless GetQuery) switch to
 * tenant-filtered variants when a subclass overrides RequireFilteredSession to return true. Write
 * methods call the template directly. GetQuery can also apply a default ordering that a subclass
 * sets up with InitDefaultSort, built as a LINQ expression at runtime. An empty Guid makes Get
 * return null, makes Load throw and makes Delete do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Type;
using NHibernate.Linq;
using Spring.Data.NHibernate;
using Spring.Data.NHibernate.Generic.Support;
using SessionFilters;


namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// 业务对象的数据支持类。
    /// </summary>
    public class ObjectDao<T> : ObjectDao, IObjectDao<T>, IObjectDao<T, Guid>, IObjectDao, IExists<Guid>, IExists where T : class, IObjectBase
    {
        /// <summary>
        /// 加载实体对象的所有实例。
        /// </summary>
        /// <returns></returns>
        public virtual IList<T> LoadAll()
        {
            // LoadAll does not apply the default sort; only GetQuery does.
            if (RequireFilteredSession())
            {
                return HibernateTemplate.LoadAllWithFilteredSession<T>();
            }
            else
            {
                return this.HibernateTemplate.LoadAll<T>();
            }
        }
        public virtual T Get(Guid id)
        {
            // An empty id returns null without touching the session.
            if (id == Guid.Empty)
            {
                return default(T);
            }
            if (RequireFilteredSession())
            {
                return HibernateTemplate.GetWithFilteredSession<T>(id);
            }
            else
            {
                return this.HibernateTemplate.Get<T>(id);
            }
        }
        /// <summary>
        /// 返回可进行 Linq 操作的查询对象。
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// 如果返回的扩展字段, 必须使用此 Query.
        /// </remarks>
        public virtual IQueryable<T> GetQuery()
        {
            if (RequireFilteredSession())
            {
                // The tenant filter is enabled on the session before the query is created, so it
                // applies when the query runs.
                return Sorted(FilteredSessionHelper.ApplyTenantFilter(this.Session).Query<T>());
            }
            return Sorted(this.Session.Query<T>());
        }

        /// <summary>
        /// Stays null unless a subclass calls InitDefaultSort, in which case every parameterless
        /// GetQuery result is ordered by it.
        /// </summary>
        private System.Linq.Expressions.LambdaExpression defaultSort;

        /// <summary>
        /// Orders GetQuery by the named property (its name in any case), for a DAO whose readers depend on the order.
        /// </summary>
        protected void InitDefaultSort(string propertyName)
        {
            var e = System.Linq.Expressions.Expression.Parameter(typeof(T), "e");
            // Builds the lambda e => e.<property>. A name that matches no property of T makes
            // Expression.Property throw here, when the sort is set up, not later at query time.
            defaultSort = System.Linq.Expressions.Expression.Lambda(System.Linq.Expressions.Expression.Property(e, propertyName), e);
        }

        private IQueryable<T> Sorted(IQueryable<T> query)
        {
            // Equivalent to query.OrderBy(e => e.Name) for InitDefaultSort("Name") with a string
            // Name: the generic arguments are T and the lambda's return type, here string. Quote
            // wraps the lambda as an expression tree, which Queryable.OrderBy requires.
            return defaultSort == null ? query : query.Provider.CreateQuery<T>(System.Linq.Expressions.Expression.Call(typeof(Queryable), "OrderBy",
                new[] { typeof(T), defaultSort.ReturnType }, query.Expression, System.Linq.Expressions.Expression.Quote(defaultSort)));
        }
        /// <summary>
        /// 返回可进行 Linq 操作的查询对象。
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// 如果返回的扩展字段, 必须使用此 Query.
        /// </remarks>
        public virtual IQueryable<TObject> GetQuery<TObject>() where TObject: IObjectBase
        {
            // This overload uses neither the tenant filter nor the default sort.
            return this.Session.Query<TObject>();
        }
        public virtual T Load(Guid id)
        {
            if (id == Guid.Empty)
            {
                // Unlike Get, Load treats an empty id as a caller error.
                throw new ArgumentOutOfRangeException("id", "Id 不能为空。");
            }
            if (RequireFilteredSession())
            {
                return HibernateTemplate.LoadWithFilteredSession<T>(id);
            }
            else
            {
                return this.HibernateTemplate.Load<T>(id);
            }
        }
        /// <summary>
        /// 方便调试，也便于与 LinqPad 交互。
        /// </summary>
        /// <param name="obj"></param>
        public void Merge(T obj)
        {
            this.Session.Merge(obj);
        }
        /// <summary>
        /// 方便调试，也便于与 LinqPad 交互。
        /// </summary>
        /// <param name="obj"></param>
        public void Evict(T obj)
        {
            this.Session.Evict(obj);
        }


        public virtual T Save(T obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            this.HibernateTemplate.Save(obj);
            return obj;
        }
        public virtual T Update(T obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            // Update needs an already assigned id; objects without one must go through Save or
            // SaveOrUpdate.
            if (obj.Id == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("obj", "对象 Id 属性为空。");
            }
            // As the raw data layer's Update: an index item not removed is marked to be indexed again.
            if (obj is IIndexItem indexItem && !obj.IsRemoved)
            {
                indexItem.IndexUpdate = DBIndexUpdateMethod.Update;
            }
            this.HibernateTemplate.Update(obj);
            return obj;
        }
        public virtual T SaveOrUpdate(T obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            this.HibernateTemplate.SaveOrUpdate(obj);
            return obj;
        }
        public virtual void Delete(T obj)
        {
            if (obj == null || obj.Id == Guid.Empty)
            {
                // Null or unsaved objects are skipped silently, which the id overload below relies
                // on.
                return;
            }
             
            this.HibernateTemplate.Delete(obj);
        }
        public virtual void Delete(Guid id)
        {
            if (id == Guid.Empty) 
            {
                return;
            }
            // This lookup goes through Get, so it honours RequireFilteredSession; a
            // missing row gives null, which the Delete overload above then skips.
            var obj = this.Get(id);
            this.Delete(obj);
        }

        public T Replicate(T obj)
        {
            this.HibernateTemplate.Replicate(obj);
            return obj;
        }

        public void RunSQLQuery(string sqlQuery)
        {
            this.HibernateTemplate.RunSQLQuery(sqlQuery);
        }

        /// <summary>
        /// 需要使用此时态筛选器的 Session。
        /// </summary>
        /// <returns></returns>
        protected virtual bool RequireFilteredSession()
        {
            // The default is the unfiltered session; subclasses return true to opt in to tenant
            // filtering.
            return false;
        }

        #region IExists<Guid> 成员

        public virtual bool Exists(Guid id)
        {
            // Runs as a LINQ Any through GetQuery, so under a filtered session it only finds rows
            // visible to the current tenant.
            return GetQuery().Any(m => m.Id == id);
        }

        #endregion

        protected IList<TObject> MergeList<TObject>(IList<TObject> sourceList, IList<TObject> destList) where TObject : IObjectBase
        {
            // destList is emptied first and then refilled from sourceList in order. If both
            // arguments are the same list, the result is empty.
            destList.Clear();
            foreach (TObject m in sourceList)
            {
                destList.Add(m);
            }
            return destList;
        }
    }
}
