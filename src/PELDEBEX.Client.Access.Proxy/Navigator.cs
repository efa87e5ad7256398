/*
 * Lets client code call server service methods by name, and builds the navigator's lists of
 * contacts, companies, projects and categories under a chosen item. Each list method loads the
 * list rows of its type from the server and maps them to navigator items. It then hands them to
 * Related.Under, which keeps them all under the signed-in user or no item. Under any other item,
 * it keeps only those whose ids EntityRelationDB lists for that item and relation. Companies can
 * also be deleted, disabled or enabled again here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>The server's object-graph services that no REST controller offers.</summary>
    public partial interface IClientImpl
    {
        /// <summary>Calls a method of a service (by its interface's full name); its result as T.</summary>
        T Invoke<T>(string service, string method, params object[] arguments);
    }

    public partial class ClientImpl
    {
        /// <summary>
        /// Forwards unchanged to the connection; the service is named by its interface's full name,
        /// as the callers below pass typeof(...).FullName.
        /// </summary>
        public T Invoke<T>(string service, string method, params object[] arguments) => connection.Invoke<T>(service, method, arguments);
    }
}

namespace PELDEBEX.Client.Access.Cache.Shared
{
    /// <summary>
    /// The entities that hang under a navigator item: under the signed-in user (or none) all those the server lists, under
    /// another entity those related to it by the relation.
    /// </summary>
    internal static class Related
    {
        /// <summary>
        /// The related ids are asked of EntityRelationDB inside the filter, once for each listed
        /// item; items with no relation to the entity are dropped, so an entity with no relations
        /// yields an empty list.
        /// </summary>
        public static IList<T> Under<T>(IEntityItem entity, EntityRelationType relationType, EntityType entityType, IEnumerable<T> all) where T : IEntityItem =>
            entity == null || entity.EntityType == EntityType.User
                ? all.ToList()
                : all.Where(item => EntityRelationDB.ListAllIds(entity.EntityType, entity.Id, entityType, relationType).Contains(item.Id)).ToList();
    }

    public static partial class ContactDB
    {
        /// <summary>
        /// Each contact's first e-mail address, or null when it has none, becomes its item's
        /// address; CommonDB.GetBulkEntityItems calls this with CategoryOf or Member.
        /// </summary>
        public static IList<ContactItem> ContactsFromEntity(IEntityItem entity, EntityRelationType relationType) =>
            Related.Under(entity, relationType, EntityType.Contact, ServerProvider.Server.Invoke<ListResponse<ContactListView>>(typeof(IContactService).FullName, "LoadAllListView", new PageSortFilter()).Data
                .Select(c => new ContactItem(c.Id, c.FirstName, c.LastName, c.EmailAddresses?.FirstOrDefault()?.Email)));
    }

    public static partial class CompanyDB
    {
        /// <summary>
        /// A company with no last activity gets DateTime.MinValue, which sorts before any real
        /// time.
        /// </summary>
        public static IList<CompanyItem> CompaniesFromEntity(IEntityItem entity, EntityRelationType relationType) =>
            Related.Under(entity, relationType, EntityType.Company, ServerProvider.Server.Invoke<ListResponse<CompanyListView>>(typeof(ICompanyService).FullName, "LoadAllListView", new PageSortFilter()).Data
                .Select(c => new CompanyItem(c.Id, c.Name) { OwnerId = c.OwnerId, LastActivityTime = c.LastActivityTime ?? DateTime.MinValue }));

        /// <summary>
        /// Deletes through the ICompanyService service by id, not through the api/Company
        /// controller.
        /// </summary>
        public static void Delete(object sender, Guid companyId) => ServerProvider.Server.Invoke<object>(typeof(ICompanyService).FullName, "Delete", companyId);

        /// <summary>Marks the companies disabled (or enabled again).</summary>
        public static void EnableDisable(object sender, IList<Guid> companyIds, bool ifDisable)
        {
            // Each company is read, changed and written back one at a time through CompanyDB, so
            // if a call fails part-way, the companies before it stay changed.
            foreach (var company in companyIds.Select(ServerProvider.Server.CompanyDB.Get))
            {
                company.IsDisabled = ifDisable;
                ServerProvider.Server.CompanyDB.Update(company);
            }
        }
    }

    public static partial class ProjectDB
    {
        /// <summary>
        /// The list row's AllowItemPanels value is cast to the flag enum as it stands.
        /// </summary>
        public static IList<ProjectItem> ProjectsFromEntity(IEntityItem entity, EntityRelationType relationType) =>
            Related.Under(entity, relationType, EntityType.Project, ServerProvider.Server.Invoke<ListResponse<ProjectListView>>(typeof(IProjectService).FullName, "LoadAllListView", new PageSortFilter()).Data
                .Select(p => new ProjectItem(p.Id, p.Name) { OwnerId = p.OwnerId, AllowEditAll = p.AllowEditAll, AllowItemPanels = (ProjectAllowItemPanelsFlag)p.AllowItemPanels }));
    }

    public static partial class CategoryDB
    {
        /// <summary>
        /// Categories come from ICategoryDao's LoadAll, which takes no page filter, and their items
        /// carry only id and name.
        /// </summary>
        public static IList<CategoryItem> CategoriesFromEntity(IEntityItem entity, EntityRelationType relationType) =>
            Related.Under(entity, relationType, EntityType.Category, ServerProvider.Server.Invoke<List<PELDEBEX.ServerCluster.Entity.Category>>(typeof(ICategoryDao).FullName, "LoadAll").Select(c => new CategoryItem(c.Id, c.Name)));
    }
}
