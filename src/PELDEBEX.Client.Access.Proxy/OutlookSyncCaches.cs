using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using Relation = PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.Client.Access.Cache.Shared
{
    // The client caches' calls that the desktop client's Outlook sync (PELDEBEX.Client.Outlook.Sync) makes, as its callers use them:
    // contacts with their details through the server's contact service, companies by name through its company service, entity
    // relations through the entity relation service; the calls whose server service is not in the first commit refuse,
    // naming the call.

    public static partial class PermissionDB
    {
        /// <summary>A right on an entity type or item type of a user: granted on the signed-in user's own, as the other checks.</summary>
        public static bool IsAuthorized(IOwnerEntity item, ServerCluster.Permission.AccessRight accessRight) =>
            item != null && item.OwnerId == Global.Global.LoginUserId;

        public static bool IsAuthorized(IOwnerItem item, ServerCluster.Permission.AccessRight accessRight) =>
            item != null && item.OwnerId == Global.Global.LoginUserId;
    }

    public static partial class UserDB
    {
        /// <summary>Saves the Outlook account through the server's account service (naming its class), then reads the accounts again.</summary>
        public static void UpdateAccount(OutlookAccount account)
        {
            ServerProvider.Server.Connection.Invoke<object>(typeof(IAccountService).FullName, "Update",
                Newtonsoft.Json.Linq.JObject.FromObject(account, new Newtonsoft.Json.JsonSerializer { TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Objects }));
            AccountGlobal.Accounts = new UpdateBag<AccountBase>(LoadAccounts());
        }

        /// <summary>The signed-in user's enabled accounts through the server's account service, an Outlook one read as OutlookAccount.</summary>
        public static IList<AccountBase> LoadAccounts() => ServerProvider.Server.Connection.Invoke<List<Newtonsoft.Json.Linq.JObject>>(nameof(IAccountAggregateService), "LoadAll", Global.Global.LoginUserId, false)
            .Select(a => (AccountBase)a.ToObject(a.GetValue("Type", StringComparison.OrdinalIgnoreCase).ToObject<AccountType>() == AccountType.Outlook ? typeof(OutlookAccount) : typeof(AccountBase))).ToList();

        /// <summary>The addresses of the signed-in user's e-mail accounts (each account read for its address, name and default mark).</summary>
        public static IList<EmailAddressItem> CurrentUserAddressList() => AccountGlobal.GetEmailAddresses(
            ServerProvider.Server.Connection.Invoke<List<EmailAccount>>("IAccountService", "LoadAll", Global.Global.LoginUserId, false));

        internal static NotSupportedException NotOffered(string call) => new NotSupportedException($"The server's REST API offers no call to {call}.");
    }

    public static partial class ContactDB
    {
        private const string Service = "PELDEBEX.ServerCluster.Client.IContactService";

        /// <summary>The contact with its details; its Timestamp, no data member of the record, is the one its sync header reads.</summary>
        public static ContactLong Read(Guid contactId)
        {
            var contact = ServerProvider.Server.Connection.Invoke<ContactLong>(Service, "Get", contactId);
            var header = ServerProvider.Server.ContactDB.LoadAllContactHeaders(Global.Global.LoginUserId, new[] { contactId }).SingleOrDefault();
            if (contact.Contact != null && header?.LastUpdate != null)
            {
                contact.Contact.Timestamp = header.LastUpdate.Value;
            }
            return contact;
        }

        public static Guid Insert(object sender, ContactLong contact) => ServerProvider.Server.Connection.Invoke<ContactLong>(Service, "Save", contact, false).Contact.Id;

        public static void Update(object sender, ContactLong contact) => ServerProvider.Server.Connection.Invoke<ContactLong>(Service, "Update", contact);

        public static void Delete(object sender, Guid contactId) => ServerProvider.Server.Connection.Invoke<object>(Service, "Delete", contactId);
    }

    public static partial class CompanyDB
    {
        public static IList<Guid> GetCompaniesFromName(string companyName) =>
            ServerProvider.Server.Connection.Invoke<ListResponse<Company>>("PELDEBEX.ServerCluster.Module.ICompanyService", "LoadAll",
                new PageSortFilter(new[] { new Filter("Name", companyName), new Filter("IsRemoved", false.ToString()) }, null, 0, 1)).Data.Select(c => c.Id).ToList();

        public static Guid Insert(object sender, CompanyLong company) =>
            ServerProvider.Server.Connection.Invoke<CompanyLong>("PELDEBEX.ServerCluster.Client.ICompanyService", "Save", company, false).Company.Id;
    }

    public static partial class CommonDB
    {
        /// <summary>The entities of a type with the name; only the signed-in user's own, or also others' shared ones.
        /// Categories are read through the server's category sync header service, which reads the user's own (and shared) ones.</summary>
        public static IList<Entity> GetEntityItemsFromName(EntityType entityType, string name, bool ownOnly) => entityType != EntityType.Category ? throw UserDB.NotOffered("find entities by name") :
            ServerProvider.Server.Connection.Invoke<Dictionary<Guid, CategorySyncHeader>>("ICategorySyncHeaderService", ownOnly ? "LoadAll" : "LoadAllOwnedAndShared",
                    Global.Global.LoginUserId, DateTime.MinValue).Values
                .Where(c => c.Name == name && !c.IsRemoved)
                .Select(c => new Entity(EntityType.Category, c.Id)).ToList();
    }

    public static partial class CategoryDB
    {
        private const string Service = "PELDEBEX.ServerCluster.Client.ICategoryService";

        /// <summary>The category that all top-level categories hang under.</summary>
        public static Guid GetRootCategoryId() => ServerCluster.Entity.Constants.RootCategoryId;

        public static Guid GetParentId(Guid categoryId) => Read(categoryId).Category.ParentId;

        public static string GetCategoryName(Guid categoryId) => Read(categoryId).Category?.Name;

        public static CategoryLong Read(Guid categoryId) => ServerProvider.Server.CategoryDB.Read(categoryId);

        public static Guid Insert(string logText, CategoryLong category) => ServerProvider.Server.Connection.Invoke<CategoryLong>(Service, "Save", category, false).Category.Id;

        public static void Update(string logText, CategoryLong category) => ServerProvider.Server.Connection.Invoke<CategoryLong>(Service, "Update", category);

        public static void Delete(object sender, Guid categoryId) => ServerProvider.Server.Connection.Invoke<object>(Service, "Delete", categoryId);
    }

    public static class EntityRelationDB
    {
        private const string Service = "IEntityRelationService";

        /// <summary>Whether the entity is an item of its own, not a reference to another entity (whose address it then lacks).</summary>
        public static bool IfOwnEntity(EntityType entityType, Guid entityId) =>
            CommonDB.GetEntityItem(new Entity(entityType, entityId))?.Entity is Entity entity && entity.EntityType == entityType && entity.Id == entityId;

        public static bool Contains(EntityRelationItem item) =>
            ServerProvider.Server.Connection.Invoke<bool>(Service, "Exists", item.LeftType, item.LeftId, item.RightType, item.RightId, item.RelationType);

        public static void Insert(string logText, EntityRelationItem item) =>
            ServerProvider.Server.Connection.Invoke<Relation.EntityRelation>(Service, "Insert", new Relation.EntityRelation(item.LeftType, item.LeftId, item.RightType, item.RightId, item.RelationType));

        public static Guid[] ListAllIds(EntityType leftEntityType, Guid leftEntityId, EntityType rightEntityType, EntityRelationType entityRelationType) =>
            ServerProvider.Server.Connection.Invoke<ListResponse<Relation.EntityRelation>>(Service, "LoadAll", new PageSortFilter(new[] { new Filter("LeftId", leftEntityId.ToString()) }, null, 0, 1))
                .Data.Where(r => !r.IsRemoved && r.LeftType == leftEntityType && r.RightType == rightEntityType && r.Type == entityRelationType).Select(r => r.RightId).ToArray();
    }
}

namespace PELDEBEX.Client.Framework.Business
{
    using System;
    using PELDEBEX.ServerCluster.Object;

    /// <summary>A relation of one type from an entity to another, as the client's relation cache holds it.</summary>
    public class EntityRelationItem
    {
        public EntityRelationItem(EntityType leftType, Guid leftId, EntityType rightType, Guid rightId, EntityRelationType relationType)
        {
            LeftType = leftType;
            LeftId = leftId;
            RightType = rightType;
            RightId = rightId;
            RelationType = relationType;
        }

        public EntityType LeftType { get; }
        public Guid LeftId { get; }
        public EntityType RightType { get; }
        public Guid RightId { get; }
        public EntityRelationType RelationType { get; }
    }
}
