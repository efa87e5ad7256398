/*
 * Builds permission-aware queries over entities of a given type, then narrows them with filters
 * and keywords, orders them, and cuts them into pages. The user's identity comes from the request
 * context. The permission service supplies a privilege and an access level, and a sharing-map data
 * access object supplies the rows shared with the user. ApplyAll chains the steps in a fixed
 * order: permission, filter, sort, paging. The shared-rights query it returns can later be passed
 * to LoadEntityAccessRights to stamp each loaded entity with its shared access right.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using System.Text;
using PELDEBEX.Utils.Common;
using ContextHeader = PELDEBEX.Utils.Common.ContextHeader;
using System.Linq.Expressions;
using System.Reflection;
using System.Linq.Dynamic.Core;
using KeyedLookups;
using StringUtils = PELDEBEX.Utils.Common.StringUtils;


namespace PELDEBEX.ServerCluster.Entity
{

    public class QueryService : IQueryService {
        private readonly IPermissionService permissionService;
        private readonly IPrincipalSharingMapDao principalSharingMapDao;

        public QueryService(IPermissionService permissionService, IPrincipalSharingMapDao principalSharingMapDao)
        {
            this.permissionService = permissionService;
            this.principalSharingMapDao = principalSharingMapDao;
        }

        /// <summary>
        /// Paging runs last so that the total counts rows that already passed permission and
        /// filters, and so that Skip/Take act on the sorted sequence. The sharedEntityQuery output
        /// is null for Scope.Self and for access levels other than Owner.
        /// </summary>
        public IQueryable<T> ApplyAll<T>(IQueryable<T> query, Scope scope, AccessRight requiredAccessRight,
            PageSortFilter pageSortFilter, out IQueryable<EntityAccessRight> sharedEntityQuery, ref int total) where T : IEntityBase
        {
            query = this.ApplyPermission(query, scope, requiredAccessRight, out sharedEntityQuery);
            query = this.ApplyFilter(query, pageSortFilter.Filters, pageSortFilter.Keywords);
            query = this.ApplySort(query, pageSortFilter.Sorters);
            query = this.ApplyPaging(query, pageSortFilter.PageSize, pageSortFilter.PageNumber, ref total);
            return query;
        }

        public IQueryable<T> ApplyPermission<T> ( IQueryable<T> query, Scope scope, AccessRight requiredAccessRight ) where T : IEntityBase
        {
            IQueryable<EntityAccessRight> sharedEntitiesQuery;
            return this.ApplyPermission(query, scope, requiredAccessRight, out sharedEntitiesQuery);
        }

        /// <summary>
        /// Restricts the query to the given ids before the permission rules are applied, so the
        /// result is the intersection of both.
        /// </summary>
        public IQueryable<T> ApplyPermission<T>(IQueryable<T> query, Scope scope, AccessRight requiredAccessRight, IEnumerable<Guid> filteredIds) where T : IEntityBase
        {
            query = query.Where(p => filteredIds.Contains(p.Id));

            IQueryable<EntityAccessRight> sharedEntitiesQuery;
            return this.ApplyPermission(query, scope, requiredAccessRight, out sharedEntitiesQuery);
        }

        /// <summary>
        /// Resolves the privilege from the entity type's short name (typeof(T).Name) and the
        /// required right. It throws if no privilege exists or if the stored access level is not a
        /// defined AccessLevel value. Both checks also run for Scope.Self, even though that scope
        /// then keeps only the user's own rows whatever the level.
        /// </summary>
        private IQueryable<T> ApplyPermission<T>(IQueryable<T> query, Scope scope, AccessRight requiredAccessRight, out IQueryable<EntityAccessRight> sharedEntitiesQuery) where T : IEntityBase
        {
            var userId = ContextHeader.GetHeader<Guid>("UserId");

            var entityType = typeof (T).Name;
            var privilegeId = permissionService.LoadPrivilegeId(entityType, requiredAccessRight );
            if ( privilegeId == Guid.Empty )
            {
                throw new PrivilegeNotFoundException("未找到权限类型[" + entityType + "]的访问权限控制规则。");
            }

            var accessLevel = permissionService.LoadAccessLevel(userId, privilegeId );
            if ( !Enum.IsDefined(typeof(AccessLevel), accessLevel) )
            {
                throw new EntityServiceException(string.Format("无效的权访问限 {0}。请联系系统管理员以添加该访问权限的级别。", accessLevel));
            }

            if ( scope == Scope.Self )
            {
                sharedEntitiesQuery = null;
                return query.Where(p => p.OwnerId == userId);
            }

            return this.ApplyPermission(query, scope, entityType, accessLevel, requiredAccessRight, userId, out sharedEntitiesQuery);
        }

        /// <summary>
        /// For each access level and scope: Owner with Dept keeps the user's own rows plus rows
        /// shared with them. Owner with Company keeps only shared rows. Disabled with Company
        /// removes the user's own rows. CanEdit and AllEnableVisibleGranted leave the query
        /// unchanged. Any other value throws.
        /// </summary>
        private IQueryable<T> ApplyPermission<T>(IQueryable<T> query, Scope scope, string entityType, AccessLevel accessLevel, AccessRight requiredAccessRight, Guid userId, out IQueryable<EntityAccessRight> sharedEntitiesQuery) where T : IEntityBase
        {
            IQueryable<EntityAccessRight> entityAccessRights = null;
            switch ( accessLevel )
            {
                case AccessLevel.Owner:
                    entityAccessRights = LoadAllEntityAccessRights(entityType, userId, requiredAccessRight);
                    if ( scope == Scope.Dept )
                    {
                        // entityAccessRights stays an IQueryable, so the Contains becomes part of
                        // the same query expression rather than a preloaded id list.
                        query = query.Where(p => p.OwnerId == userId || entityAccessRights.Select(q => q.Id).Contains(p.Id));
                    } else if ( scope == Scope.Company )
                    {
                        query = query.Where(p => entityAccessRights.Select(q => q.Id).Contains(p.Id));
                    }
                    break;
                case AccessLevel.Disabled:
                    if ( scope == Scope.Company )
                    {
                        query = query.Where(p => p.OwnerId != userId);
                    }
                    break;
                case AccessLevel.CanEdit:
                case AccessLevel.AllEnableVisibleGranted:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("accessLevel", accessLevel, null);
            }

            sharedEntitiesQuery = entityAccessRights;
            return query;
        }

        /// <summary>
        /// Selects every sharing-map row for this user and entity type, projected to entity id plus
        /// access right. The result is still a deferred query.
        /// </summary>
        public IQueryable<EntityAccessRight> LoadAllEntityAccessRights ( string entityType, Guid userId, AccessRight requiredAccessRight )
        {
            return
                this.principalSharingMapDao.GetQuery()
                    .Where(p => p.UserId == userId && p.EntityType == entityType)
                    .Select(p => new EntityAccessRight
                    {
                        Id = p.EntityId,
                        AccessRight = p.AccessRight
                    });
        }

        /// <summary>
        /// A pageSize of 0 or less disables paging and leaves total untouched. Otherwise total is
        /// counted before Skip/Take. Example: pageSize 20, pageNumber 3 skips 40 rows and takes 20.
        /// A pageNumber of 0 is treated as page 1.
        /// </summary>
        public IQueryable<T> ApplyPaging<T>( IQueryable<T> query, int pageSize, int pageNumber, ref int total ){
            if (pageSize > 0)
            {
                if ( pageNumber < 1 )
                    pageNumber = 1;
                total = query.Count();
                query =  query.Skip((pageNumber - 1)* pageSize).Take(pageSize);
            }
            return query;
        }

        /// <summary>
        /// Each sorter becomes a Dynamic LINQ ordering clause. A name that matches a public
        /// instance property of T, ignoring case, is used as given. Any other name is treated as a
        /// key into the Extension indexer.
        /// </summary>
        public IQueryable<T> ApplySort<T>( IQueryable<T> baseQuery, IList<Sorter> sorters ){
            if (sorters == null || sorters.Count == 0)
                return baseQuery;

            var builder = new StringBuilder();

            foreach (var sorter in sorters )
            {
                var propInfo = typeof(T).GetProperty(sorter.Property, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);

                if (propInfo != null)
                {
                    var dir = sorter.Direction == SortDirection.Ascending ? "" : " desc";
                    builder.AppendFormat("{0} {1},", sorter.Property, dir);
                } else
                {
                    var dir = sorter.Direction == SortDirection.Ascending ? "" : " desc";
                    var property = ("Extension[\"" + sorter.Property + "\"]").ToString();
                    builder.AppendFormat("{0} {1},", property, dir);
                }
            }
            if (builder.Length > 0)
                baseQuery = baseQuery.OrderBy(builder.ToString(0, builder.Length - 2));

            return baseQuery;
        }

        /// <summary>
        /// Properties listed for this type name in RelationTable.Relations are excluded, compared
        /// case-insensitively, so neither keywords nor filters can target them. Filters naming an
        /// unknown or excluded property are silently skipped.
        /// </summary>
        public IQueryable<T> ApplyFilter<T>( IQueryable<T> baseQuery, IList<Filter> filters, IList<string> keywords ){
            if ( (filters == null || filters.Count == 0) && (keywords == null || keywords.Count == 0) )
                return baseQuery;

            IList<string> properties;
            if ( !RelationTable.Relations.TryGetValue(typeof (T).Name, out properties) )
                properties = new List<string>();
            var propertyArray = typeof (T).GetProperties().Where(prop => !properties.Contains(prop.Name, StringComparer.InvariantCultureIgnoreCase)).ToList();

            // 处理关键字过滤
            if (keywords != null && keywords.Count > 0)
            {
                // Keywords are applied as one compiled expression predicate, while each filter
                // below is appended as its own Dynamic LINQ Where, so all conditions are ANDed.
                var predicate = GetKeywordsPredicate<T>(keywords, propertyArray);
                baseQuery = baseQuery.Where(predicate);
            }

            // 处理过滤器组合
            if (filters != null)
            {
                foreach (var filter in filters)
                {
                    var propInfo = propertyArray.SingleOrDefault(p => StringUtils.EqualsInvariant(p.Name, filter.Property));
                    if (propInfo != null)
                    {
                        // Guid properties accept only equality and inequality. Filters with any
                        // other operation on a Guid property are dropped without error.
                        if (propInfo.PropertyType == typeof(Guid))
                        {
                            if (new List<FilterOperation> { FilterOperation.EqualTo, FilterOperation.NotEqualTo }.Contains(filter.Operation))
                            {
                                // filter.Operator is inserted as text into the Dynamic LINQ
                                // expression. The value is passed separately as parameter @0 after
                                // conversion to Guid.
                                baseQuery = baseQuery.Where(propInfo.Name + " " + filter.Operator + " @0", ObjectInterfaceUtils.GetValue<Guid>(filter));
                            }
                        }
                        else if (propInfo.PropertyType == typeof(DateTime)
                            || propInfo.PropertyType == typeof(int)
                            || propInfo.PropertyType == typeof(float)
                            || propInfo.PropertyType == typeof(double)
                            || propInfo.PropertyType == typeof(Decimal)
                            || propInfo.PropertyType == typeof(bool))
                        {
                            // Dates, numbers and booleans accept the six comparison operations.
                            // The raw value is converted to the property's type before it is bound
                            // to @0.
                            if (new List<FilterOperation> { FilterOperation.EqualTo, FilterOperation.NotEqualTo, FilterOperation.GreaterThan, FilterOperation.LessThan, FilterOperation.GreaterThanOrEqualTo, FilterOperation.LessThanOrEqualTo }.Contains(filter.Operation))
                            {
                                baseQuery = baseQuery.Where(propInfo.Name + " " + filter.Operator + " @0", ObjectInterfaceUtils.GetValue(filter, propInfo.PropertyType));
                            }
                        }
                        else if (propInfo.PropertyType.IsEnum)
                        {
                            IList<FilterOperation> enumOperations = new List<FilterOperation> { FilterOperation.EqualTo, FilterOperation.NotEqualTo };
                            // Enum.IsDefined checks the string against the enum's member names.
                            // Only if that succeeds is the value parsed, and only equality or
                            // inequality is then applied.
                            if (Enum.IsDefined(propInfo.PropertyType, filter.Value))
                            {
                                var enumValue = Enum.Parse(propInfo.PropertyType, filter.Value, true);
                                if (enumOperations.Contains(filter.Operation))
                                {
                                    baseQuery = baseQuery.Where($"{propInfo.Name} {filter.Operator} @0", enumValue);
                                }
                            }
                        }
                        else if (filter.Operation == FilterOperation.Contains ||
                                filter.Operation == FilterOperation.StartsWith ||
                                filter.Operation == FilterOperation.EndsWith)
                        {
                            // Contains, StartsWith and EndsWith, and every other operation on
                            // remaining property types, bind the raw string value directly.
                            baseQuery = baseQuery.Where(propInfo.Name + " " + filter.Operator + " @0", filter.Value);
                        }
                        else
                        {
                            baseQuery = baseQuery.Where(propInfo.Name + " " + filter.Operator + " @0", filter.Value);
                        }
                    }
                }
            }

            return baseQuery;
        }

        /// <summary>
        /// For each keyword, the conditions on all string properties are ORed together, and the
        /// groups for all keywords are ANDed. Example: keywords "a","b" with properties Name and
        /// Code give (Name contains a OR Code contains a) AND (Name contains b OR Code contains b).
        /// With no string properties, the result is True and matches every row.
        /// </summary>
        private Expression<Func<T, bool>> GetKeywordsPredicate<T>(IEnumerable<string> keywords, IList<PropertyInfo> properties){
            var predicates = new List<Expression<Func<T, bool>>>();

            // 遍历所有关键字
            foreach (var localKeyword in keywords)
            {
                // 为每个关键字生成一个表达式
                var keyword = localKeyword;
                var list = properties.Where(p => p.PropertyType == typeof(string)).Select(p => GetPropertyContains<T>(p.Name, keyword)).ToList();

                // 当拼装完成后，表达式中至少包含一个判断条件
                if (list.Count > 0)
                {
                    // 将各属性条件用OR连接
                    var predicate = PredicateBuilder.False<T>();
                    var result = list.Aggregate(predicate, (current, expression) => PredicateBuilder.Or(current, expression));
                    predicates.Add(result);
                }
            }

            // 将所有关键字组合起来
            var originalPredicate = PredicateBuilder.True<T>();
            return predicates.Aggregate(originalPredicate, (current, expression) => PredicateBuilder.And(current, expression));
        }

        /// <summary>
        /// Builds a predicate that casts the element to IExtensible, reads the named Extension
        /// entry, and checks its string form for the value.
        /// </summary>
        public static Expression<Func<T, bool>> GetExtendedPropertyContains<T>(string propertyName, string value)
        {
            return
                element =>
                    (((IExtensible)element).Extension[propertyName].ToString()).Contains(value);
        }

        /// <summary>
        /// Builds the expression tree p =&gt; p.Property.Contains(val) by hand, so a LINQ provider
        /// can translate it. The property is found by exact-case public lookup on TValue.
        /// </summary>
        private static Expression<Func<TValue, bool>> GetPropertyContains<TValue>(string propertyName, string val)
        {
            var prop = typeof(TValue).GetProperty(propertyName);

            var contains = typeof(string).GetMethod("Contains", new[] { typeof(string) });

            var element = Expression.Parameter(typeof(TValue), "p");
            return Expression.Lambda<Func<TValue, bool>>(Expression.Call(Expression.Property(element, prop), contains, new Expression[] { Expression.Constant(val, typeof(string)) }), element);
        }


        /// <summary>
        /// Does nothing when the permission step produced no shared-rights query. Otherwise it
        /// queries the shared rights for the loaded ids and copies each matching AccessRight onto
        /// its entity. Entities without a shared row keep their current value. The same list
        /// instance is returned.
        /// </summary>
        public IList<T> LoadEntityAccessRights<T>(string entityType, IList<T> entitiesToLoad, IQueryable<EntityAccessRight> sharedEntitiesQuery) where T : class, IObjectBase, IEntityAccess
        {
            if (sharedEntitiesQuery != null)
            {
                var idsToLoad = entitiesToLoad.Select(p => p.Id).ToList();

                // 以2000为一个批次来加载, 以免出现加载时参数自动格式化后的字符涨度超过Int32.Max
                IDictionary<Guid, EntityAccessRight> dic = new Dictionary<Guid, EntityAccessRight>();
                foreach (var ids in idsToLoad.Split(2000))
                {
                    var idsArray = ids;
                    var query = sharedEntitiesQuery.Where(p => idsArray.Contains(p.Id));
                    foreach (var item in query)
                    {
                        // The indexer assignment means a later row for the same entity id replaces
                        // an earlier one instead of throwing.
                        dic[item.Id] = item;
                    }
                }

                if (dic.Count > 0)
                {
                    foreach (var entity in entitiesToLoad)
                    {
                        EntityAccessRight access;
                        if (dic.TryGetValue(entity.Id, out access))
                        {
                            entity.AccessRight = access.AccessRight;
                        }
                    }
                }
            }
            return entitiesToLoad;
        }

        /// <summary>
        /// Union returns each user id once even if it is in both the admin and disabled sets.
        /// </summary>
        public IEnumerable<Guid> LoadAllAdminOrDisabledUserIds()
        {
            IEnumerable<Guid> admin = permissionService.LoadAllAdminUserIds();

            IEnumerable<Guid> disabled = permissionService.LoadAllDisabledUserIds();

            return admin.Union(disabled);
        }

    }
}
