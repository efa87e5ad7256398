/*
 * Declares a contract for narrowing entity queries by scope and required access right, by filters
 * and keywords, by sorters and by paging. It also covers loading access-right records and listing
 * user identifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Entity
{
	public interface IQueryService
	{
		/// <summary>
		/// Returns the narrowed query, hands back an access-right query through the out parameter,
		/// and updates total by reference. That out query has the same type as the last parameter
		/// of LoadEntityAccessRights.
		/// </summary>
		IQueryable<T> ApplyAll<T>(IQueryable<T> query, Scope scope, AccessRight requiredAccessRight, PageSortFilter pageSortFilter, out IQueryable<EntityAccessRight> sharedEntityQuery, ref int total) where T : IEntityBase;
		IQueryable<T> ApplyPermission<T>(IQueryable<T> query, Scope scope, AccessRight requiredAccessRight) where T : IEntityBase;
		IQueryable<T> ApplyPermission<T>(IQueryable<T> query, Scope scope, AccessRight requiredAccessRight, IEnumerable<Guid> filteredIds) where T : IEntityBase;
		IQueryable<T> ApplyFilter<T>(IQueryable<T> baseQuery, IList<Filter> filters, IList<string> keywords);
		IQueryable<T> ApplySort<T>(IQueryable<T> baseQuery, IList<Sorter> sorters);
		/// <summary>
		/// Because total is passed by ref, callers must initialise it and read it back after the
		/// call.
		/// </summary>
		IQueryable<T> ApplyPaging<T>(IQueryable<T> query, int pageSize, int pageNumber, ref int total);
		IQueryable<PELDEBEX.ServerCluster.Entity.EntityAccessRight> LoadAllEntityAccessRights(string entityType, Guid userId, AccessRight requiredAccessRight);
		/// <summary>
		/// T must be a reference type implementing both IObjectBase and IEntityAccess.
		/// </summary>
		IList<T> LoadEntityAccessRights<T>(string entityType, IList<T> entitiesToLoad, IQueryable<PELDEBEX.ServerCluster.Entity.EntityAccessRight> sharedEntitiesQuery) where T : class, IObjectBase, IEntityAccess;
		IEnumerable<Guid> LoadAllAdminOrDisabledUserIds();
	}
}
