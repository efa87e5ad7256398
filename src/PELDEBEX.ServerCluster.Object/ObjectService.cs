/*
 * Provides the generic service layer for one entity type T, passing loads, saves, updates, deletes
 * and existence checks through to the typed data-access object in m_objectDao. LoadAll with a
 * PageSortFilter builds a query from that object and narrows it with Dynamic LINQ string
 * predicates, chosen by the CLR type of each filtered property. It then orders the query by
 * validated property paths and pages it, returning the rows with a total. Read methods are marked
 * as read-only transactions and writes as repeatable-read transactions. Change notifications
 * arrive through ObjectChanged, are kept only when their entity type names T, and go out through
 * the Changed event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Reflection;
using Spring.Transaction;
using Spring.Transaction.Interceptor;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>实体服务
    /// </summary>
    public abstract class ObjectService<T> : BaseService, IObjectService where T : IObjectBase
    {
        /// <summary>
        /// Clock supplied by the constructor; a DateTimeSystem is used when none is given.
        /// </summary>
        protected readonly IDateTime m_dateTime;
        private readonly ILogger logger;

        /// <summary>
        /// Typed data-access object that every load, save, delete and query method delegates to;
        /// set by casting the constructor's untyped IObjectDao with as.
        /// </summary>
        protected readonly IObjectDao<T> m_objectDao;

        /// <summary>
        /// Backing delegate for Changed; the explicit accessors combine handlers into it and remove
        /// them, and OnChanged invokes it.
        /// </summary>
        private EventHandler<ChangedEventArgs> _changed;

        public event EventHandler<ChangedEventArgs> Changed
        {
            add { _changed += value; }
            remove { _changed -= value; }
        }

        protected ObjectService(IObjectDao objectDao) : this(objectDao, new DateTimeSystem())
        {
        }

        protected ObjectService(IObjectDao objectDao, IDateTime dateTime)
        {
            logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            m_dateTime = dateTime;
            m_objectDao = objectDao as IObjectDao<T>;
        }

        [Transaction(ReadOnly = true)]
        public virtual IList<T> LoadAll()
        {
            return m_objectDao.LoadAll();
        }

        [Transaction(ReadOnly = true)]
        public virtual ListResponse<T> LoadAll(PageSortFilter pageSortFilter)
        {
            // A null filter object is rejected up front, but null Filters or Sorters lists inside
            // it are allowed and just skip that stage.
            if (pageSortFilter == null)
            {
                throw new ArgumentNullException("排序或者过滤参数不能为空");
            }
            var queryable = m_objectDao.GetQuery();
            if (pageSortFilter.Filters != null)
            {
                foreach (var filter in pageSortFilter.Filters)
                {
                    // Filter names are matched against T's public instance properties; a name with
                    // no match is skipped without error, while two matches make SingleOrDefault
                    // throw.
                    var propertyInfo =
                       typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                .SingleOrDefault(e => StringUtils.EqualsInvariant(e.Name, filter.Property));
                    if (propertyInfo != null)
                    {
                        if (propertyInfo.PropertyType == typeof(Guid))
                        {
                            // Guid properties use the In operator for IN filters and equality
                            // otherwise, whatever Operator the filter carries; the value comes
                            // from GetValue<Guid>.
                            queryable = queryable.Where(filter.Operation == FilterOperation.IN ? string.Format("{0}.In(@0)", filter.Property) : string.Format("{0}=@0", filter.Property), filter.GetValue<Guid>());
                        }
                        else if (propertyInfo.PropertyType == typeof(DateTime))
                        {
                            DateTime temp;
                            // Date text that does not parse drops this filter silently rather than
                            // failing the query.
                            if (DateTime.TryParse(filter.Value, out temp))
                            {
                                // The parsed value is widened to its whole calendar day: for text
                                // parsed as 14:30 on day D, start is D 00:00:00 and end is D
                                // 23:59:59.
                                var start = new DateTime(temp.Year, temp.Month, temp.Day, 0, 0, 0);
                                var end = new DateTime(temp.Year, temp.Month, temp.Day, 23, 59, 59);
                                // IN keeps values within that day; any operation other than IN or
                                // LT uses the parsed value unchanged with the filter's Operator
                                // text.
                                if (filter.Operation == FilterOperation.IN)
                                {
                                    queryable = queryable.Where(string.Format("{0}>=@0 and {0}<=@1", filter.Property), start, end);
                                }
                                else if (filter.Operation == FilterOperation.LT)
                                {
                                    // LT compares against the day's start, so only values before
                                    // midnight of the given day match, whatever time was parsed.
                                    queryable = queryable.Where(string.Format("{0}<@0", filter.Property), start);
                                }
                                else
                                    queryable = queryable.Where(string.Format("{0}{1}@0", filter.Property, filter.Operator), temp);
                            }
                        }
                        else if (propertyInfo.PropertyType == typeof(DateTime?))
                        {
                            // Nullable dates follow the same rules as the DateTime branch above.
                            DateTime temp;
                            if (DateTime.TryParse(filter.Value, out temp))
                            {
                                var start = new DateTime(temp.Year, temp.Month, temp.Day, 0, 0, 0);
                                var end = new DateTime(temp.Year, temp.Month, temp.Day, 23, 59, 59);
                                if (filter.Operation == FilterOperation.IN)
                                {
                                    queryable = queryable.Where(string.Format("{0}>=@0 and {0}<=@1", filter.Property), start, end);
                                }
                                else if (filter.Operation == FilterOperation.LT)
                                {
                                    queryable = queryable.Where(string.Format("{0}<@0", filter.Property), start);
                                }
                                else
                                    queryable = queryable.Where(string.Format("{0}{1}@0", filter.Property, filter.Operator), temp);
                            }
                        }
                        else if (propertyInfo.PropertyType == typeof(bool))
                        {
                            var value = filter.Value;
                            // Only "1" or "true" produces the plain predicate such as "Prop"; any
                            // other value, including empty text, produces "!Prop".
                            if (StringUtils.EqualsInvariant(value, "1") || StringUtils.EqualsInvariant(value, "true"))
                                queryable = queryable.Where(string.Format("{0}", filter.Property), new object[] { });
                            else
                                queryable = queryable.Where(string.Format("!{0}", filter.Property), new object[] { });

                        }
                        else
                        {
                            try
                            {
                                // Remaining types convert the text to the property type and place
                                // Operator between name and parameter, e.g. property Age, Operator
                                // ">=" and value "5" give Where("Age>=@0", 5).
                                queryable = queryable.Where(string.Format("{0}{1}@0", filter.Property, filter.Operator), Convert.ChangeType(filter.Value, propertyInfo.PropertyType));
                            }
                            catch (Exception ex)
                            {
                                // Conversion or parse failures are logged and rethrown, so one bad
                                // filter fails the whole call.
                                logger.LogError(ex, $"过滤字段错误");
                                throw;
                            }
                        }
                    }
                }
            }
            if (pageSortFilter.Sorters != null)
            {
                foreach (var sorter in pageSortFilter.Sorters)
                {
                    // Sort paths are checked before being inserted into the Dynamic LINQ string; a
                    // path that fails the check is skipped.
                    if (!IsPropertyPath(sorter.Property))
                    {
                        continue;
                    }
                    // ASC yields e.g. "Name" and any other direction yields "Name descending";
                    // each sorter calls OrderBy on the current query.
                    var des = sorter.Direction == SortDirection.ASC ? "" : " descending";
                    queryable = queryable.OrderBy(string.Format("{0}{1}", sorter.Property, des));
                }
            }

            var total = 0;
            // Paging applies only when PageSize is positive: total is counted before Skip/Take,
            // e.g. page 3 of size 20 skips 40 rows and takes 20. Otherwise all rows are loaded and
            // total is their count.
            if (pageSortFilter.PageSize > 0)
            {
                total = queryable.Count();
                queryable = queryable.Skip((pageSortFilter.PageNumber - 1) * pageSortFilter.PageSize).Take(pageSortFilter.PageSize);
            }
            var list = queryable.ToList();
            total = pageSortFilter.PageSize > 0 ? total : list.Count;
            return new ListResponse<T>(list, total);
        }

        /// <summary>
        /// Walks a dotted path through property types starting from T, e.g. "Owner.Name" needs a
        /// public property Owner on T and a property Name on Owner's type; segments are trimmed,
        /// and a blank path or an unknown or empty segment returns false.
        /// </summary>
        private static bool IsPropertyPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }
            var type = typeof(T);
            foreach (var name in path.Split('.'))
            {
                var segment = name.Trim();
                var propertyInfo =
                    type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .FirstOrDefault(e => StringUtils.EqualsInvariant(e.Name, segment));
                if (propertyInfo == null)
                {
                    return false;
                }
                type = propertyInfo.PropertyType;
            }
            return true;
        }

        [Transaction(ReadOnly = true)]
        public virtual T Load(Guid id)
        {
            return m_objectDao.Load(id);
        }

        [Transaction(ReadOnly = true)]
        public virtual T Get(Guid id)
        {
            return m_objectDao.Get(id);
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public virtual T Save(T obj)
        {
            return m_objectDao.Save(obj);
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public T Save(T obj, bool replicateMode)
        {
            // The replicate flag is put in the context header before the save, so it is present
            // while the virtual Save(obj), including any override, runs.
            ContextHeader.AddHeader("ReplicateMode", replicateMode);
            return Save(obj);
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public virtual T Update(T obj)
        {
            return m_objectDao.Update(obj);
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public virtual void Delete(T obj)
        {
            m_objectDao.Delete(obj);
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public virtual void Delete(Guid id)
        {
            m_objectDao.Delete(id);
        }

        protected virtual void OnChanged(ChangedEventArgs changedEventArgs)
        {
            // Raised with this service as sender; with no subscribers nothing happens.
            _changed?.Invoke(this, changedEventArgs);
        }

        protected IQueryable<TObject> GetQuery<TObject>() where TObject : IObjectBase
        {
            // Lets subclasses query other entity types through the same data-access object.
            return m_objectDao.GetQuery<TObject>();
        }


        public virtual Type GetObjectType()
        {
            return typeof(T);
        }

        protected void Merge(T obj)
        {
            m_objectDao.Merge(obj);
        }

        protected void Evict(T obj)
        {
            m_objectDao.Evict(obj);
        }

        public virtual void ObjectChanged(object sender, ChangedEventArgs changedEventArgs)
        {
            // Only notifications whose EntityType string equals T's full type name are passed on;
            // all others are ignored.
            if (changedEventArgs.EntityType == typeof(T).FullName)
            {
                OnChanged(changedEventArgs);
            }
        }

        [Transaction(ReadOnly = true)]
        public bool Exists(Guid id)
        {
            return m_objectDao.Exists(id);
        }

        [Transaction(ReadOnly = true)]
        public virtual IList<T> LoadAllByIds(IList<Guid> ids)
        {
            var result = new List<T>();
            IQueryable<T> query = m_objectDao.GetQuery();
            // Ids are queried in the groups produced by Split(2000), one query per group, and
            // results are appended in group order; each entity is cast to IObjectBase<Guid> inside
            // the predicate to reach its Id.
            foreach(var tempIds in ids.Split(2000))
            {
                result.AddRange(query.Where(e => tempIds.Contains(((IObjectBase<Guid>)e).Id)).ToList());
            }

            return result;
        }
    }
}
