using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Access.Cache
{
    /// <summary>Records the client has read from the server, kept by id until the cache is cleared.</summary>
    public class ItemCache<T> where T : class
    {
        private readonly Dictionary<Guid, T> items = new Dictionary<Guid, T>();
        private readonly Func<Guid, T> read;

        public ItemCache(Func<Guid, T> read) { this.read = read; }

        public T Get(Guid id)
        {
            lock (items)
            {
                if (!items.TryGetValue(id, out T item) && (item = read(id)) != null)
                {
                    items[id] = item;
                }
                return item;
            }
        }

        public void Clear()
        {
            lock (items)
            {
                items.Clear();
            }
        }
    }
}

namespace PELDEBEX.Client.Access.Cache.Shared
{
    /// <summary>The rights the screens ask the permission cache about.</summary>
    public enum AccessRight
    {
        None,
        View,
        Read,
        ReadOnly,
        Create,
        Edit,
        Update,
        Modify,
        Delete,
        Admin,
        Write,
        Member,
        Control,
        Change
    }

    /// <summary>
    /// What the signed-in user may do with an item. The server hands the client no privilege table, so the client
    /// grants a right on what the user owns and refuses it on others' items, which the server checks again.
    /// </summary>
    public static partial class PermissionDB
    {
        public static bool IsAuthorized(IOwnerItem item, AccessRight accessRight) =>
            item != null && item.OwnerId == Global.Global.LoginUserId;

        public static bool IsAuthorized(IOwnerBase item, AccessRight accessRight) =>
            item != null && item.OwnerId == Global.Global.LoginUserId;

        public static bool IsAuthorized<T>(IEnumerable<T> items, AccessRight accessRight) where T : IOwnerItem =>
            items.All(i => IsAuthorized(i, accessRight));
    }

    /// <summary>The users the client knows: the server's system users (ISystemUserService), read once for the signed-in user.</summary>
    public static partial class UserDB
    {
        private static Guid readFor;
        private static IList<UserItem> users = new List<UserItem>();

        public static IList<UserItem> ReadAll()
        {
            if (Global.Global.LoginUserId != readFor)
            {
                users = Global.Global.LoginUserId == Guid.Empty ? new List<UserItem>() : ServerProvider.Server.Connection.Invoke<List<PELDEBEX.ServerCluster.Permission.SystemUser>>("ISystemUserService", "LoadAll")
                    .Select(u => new UserItem(u.Id, u.FullName ?? u.Username, u.IsEnabled, new PELDEBEX.ServerCluster.Permission.Role { Id = u.RoleId })).ToList();
                readFor = Global.Global.LoginUserId;
            }
            return users;
        }

        public static UserItem UserFromUserId(Guid userId) => ReadAll().FirstOrDefault(u => u.Id == userId);
    }

    /// <summary>Contacts read through the server's api/Contact.</summary>
    public static partial class ContactDB
    {
        private static readonly ItemCache<ContactItem> cache = new ItemCache<ContactItem>(id =>
        {
            var contact = ServerProvider.Server?.ContactDB.Get(id);
            return contact == null ? null : new ContactItem(contact.Id, contact.FirstName, contact.LastName, contact.EmailAddresses?.FirstOrDefault()?.Email);
        });

        public static ContactItem ContactFromContactId(Guid contactId) => cache.Get(contactId);
    }

    /// <summary>Companies read through the server's api/Company.</summary>
    public static partial class CompanyDB
    {
        private static readonly ItemCache<CompanyItem> cache = new ItemCache<CompanyItem>(id =>
        {
            var company = ServerProvider.Server?.CompanyDB.Get(id);
            return company == null ? null : new CompanyItem(company.Id, company.Name);
        });

        public static CompanyItem CompanyFromCompanyId(Guid companyId) => cache.Get(companyId);
    }

    /// <summary>Projects read through the server's api/Project.</summary>
    public static partial class ProjectDB
    {
        private static readonly ItemCache<ProjectItem> cache = new ItemCache<ProjectItem>(id =>
        {
            var project = ServerProvider.Server?.ProjectDB.Get(id);
            return project == null ? null : new ProjectItem(project.Id, project.Name);
        });

        public static ProjectItem ProjectFromProjectId(Guid projectId) => cache.Get(projectId);
    }

    /// <summary>The navigator item of an entity: a contact, company or project (others are not in the client's caches).</summary>
    public static partial class CommonDB
    {
        public static IEntityItem GetEntityItem(Entity entity)
        {
            switch (entity?.EntityType)
            {
                case EntityType.Contact: return ContactDB.ContactFromContactId(entity.Id);
                case EntityType.Company: return CompanyDB.CompanyFromCompanyId(entity.Id);
                case EntityType.Project: return ProjectDB.ProjectFromProjectId(entity.Id);
                default: return null;
            }
        }

        /// <summary>
        /// The items of a type that a bulk message goes to from a chosen item: the item itself when it is of that type,
        /// the contacts of a chosen category (CategoryOf) or company (Member) when contacts are asked for.
        /// </summary>
        public static IList<IEntityItem> GetBulkEntityItems(IEntityItem entityItem, EntityType entityType) =>
            entityItem.EntityType == entityType ? new List<IEntityItem> { entityItem }
            : entityType == EntityType.Contact && (entityItem.EntityType == EntityType.Category || entityItem.EntityType == EntityType.Company)
                ? ContactDB.ContactsFromEntity(entityItem, entityItem.EntityType == EntityType.Category ? EntityRelationType.CategoryOf : EntityRelationType.Member).ToList<IEntityItem>()
                : new List<IEntityItem>();
    }
}
