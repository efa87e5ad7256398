using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Item relations read through the raw database access.
    /// </summary>
    public static class ItemRelationOps
    {
        /// <summary>
        /// The relations whose right side is the given item.
        /// </summary>
        public static IList<ItemRelation> LoadAll(Access access, ItemType itemType, Guid itemId)
        {
            var parameters = new Parameters();
            parameters.Add("@RightType", itemType.ToString());
            parameters.Add("@RightId", itemId);
            return EntityDao<ItemRelation>.LoadAll(access, "SELECT * FROM ItemRelation WHERE RightType = @RightType AND RightId = @RightId", parameters);
        }

        /// <summary>
        /// The users the item is shared with.
        /// </summary>
        public static IList<Guid> LoadAllUserIds(Access access, ItemType itemType, Guid itemId)
        {
            return Client.SharingOps.SharedUsers(access, itemType.ToString(), itemId);
        }
    }
}

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// System users read through the raw database access.
    /// </summary>
    public static class UserOps
    {
        /// <summary>
        /// The user's names, or null when no user has that id (or only a removed one, unless
        /// includeRemoved).
        /// </summary>
        public static SystemUser UserFromUserId(Access access, Guid userId, bool includeRemoved)
        {
            var parameters = new Parameters();
            parameters.Add("@Id", userId);
            access.Query("SELECT Id, FirstName, LastName FROM SystemUser WHERE Id = @Id" + (includeRemoved ? "" : " AND IsRemoved = 0"), parameters);
            using (var reader = access.Connection.ADOReader)
            {
                if (!reader.Read())
                    return null;
                return new SystemUser { Id = userId, FirstName = reader["FirstName"] as string, LastName = reader["LastName"] as string };
            }
        }

        /// <summary>
        /// The enabled users of the administrators' role, who see every item.
        /// </summary>
        public static IList<Guid> LoadAllAdminUserIds(Access access)
        {
            var parameters = new Parameters();
            parameters.Add("@RoleId", Object.Constants.AdminRolerId);
            return Client.SharingOps.Ids(access, "SELECT Id FROM SystemUser WHERE RoleId = @RoleId AND IsEnabled = 1 AND IsRemoved = 0", parameters);
        }
    }
}

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Contacts read through the raw database access.
    /// </summary>
    public static class ContactOps
    {
        /// <summary>
        /// The contact with its e-mail, phone and post addresses, or null when no contact has that id.
        /// </summary>
        public static Client.ContactLong Read(Access access, Guid contactId)
        {
            var contact = Database.EntityDao<Contact>.Read(access, contactId);
            if (contact == null)
                return null;
            return new Client.ContactLong
            {
                Contact = contact,
                EmailAddresses = Properties<Property.EmailAddress>(access, contactId, PropertyType.EmailAddress),
                PhoneNumbers = Properties<Property.PhoneNumber>(access, contactId, PropertyType.PhoneNumber),
                PostAddresses = Properties<Property.PostAddress>(access, contactId, PropertyType.PostAddress)
            };
        }

        // The contact's properties of one type, through its property relations.
        private static IList<T> Properties<T>(Access access, Guid contactId, PropertyType type) where T : class, IObjectBase
        {
            var parameters = new Parameters();
            parameters.Add("@LeftType", (int)EntityType.Contact);
            parameters.Add("@LeftId", contactId);
            parameters.Add("@RightType", (int)type);
            return Database.EntityDao<T>.LoadAll(access, "SELECT p.* FROM " + type + " p INNER JOIN PropertyRelation r ON r.RightId = p.Id"
                + " WHERE r.LeftType = @LeftType AND r.LeftId = @LeftId AND r.RightType = @RightType AND r.IsRemoved = 0", parameters);
        }
    }

    /// <summary>
    /// Companies read through the raw database access.
    /// </summary>
    public static class CompanyOps
    {
        /// <summary>
        /// The name of the first company the contact works for, or an empty string.
        /// </summary>
        public static string ReadCompanyNameFromContactId(Access access, Guid contactId)
        {
            var parameters = new Parameters();
            parameters.Add("@LeftType", (int)EntityType.Contact);
            parameters.Add("@LeftId", contactId);
            parameters.Add("@RightType", (int)EntityType.Company);
            parameters.Add("@Type", (int)EntityRelationType.Business);
            var company = Database.EntityDao<Company>.Load(access, "SELECT c.* FROM Company c INNER JOIN EntityRelation r ON r.RightId = c.Id"
                + " WHERE r.LeftType = @LeftType AND r.LeftId = @LeftId AND r.RightType = @RightType AND r.Type = @Type AND r.IsRemoved = 0 LIMIT 1", parameters);
            return company?.CompanyName ?? string.Empty;
        }
    }
}

namespace PELDEBEX.ServerCluster.Client
{
    /// <summary>
    /// The users an entity is shared with, from the sharing map that the permission service keeps.
    /// </summary>
    public static class SharingOps
    {
        public static IList<Guid> SharedUsers(Access access, string entityType, Guid entityId)
        {
            var parameters = new Parameters();
            parameters.Add("@EntityType", entityType);
            parameters.Add("@EntityId", entityId);
            return Ids(access, "SELECT UserId FROM PrincipalSharingMap WHERE EntityType = @EntityType AND EntityId = @EntityId AND IsRemoved = 0", parameters);
        }

        internal static IList<Guid> Ids(Access access, string sql, Parameters parameters)
        {
            var ids = new List<Guid>();
            access.Query(sql, parameters);
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                    ids.Add(reader.GetGuid(0));
            }
            return ids;
        }
    }

    public static class ContactSharingOps
    {
        public static IList<Guid> GetContactSharedUsers(Access access, Guid contactId) => SharingOps.SharedUsers(access, "Contact", contactId);
    }

    public static class CompanySharingOps
    {
        public static IList<Guid> GetCompanySharedUsers(Access access, Guid companyId) => SharingOps.SharedUsers(access, "Company", companyId);
    }

    public static class CategorySharingOps
    {
        public static IList<Guid> GetCategorySharedUsers(Access access, Guid categoryId) => SharingOps.SharedUsers(access, "Category", categoryId);
    }

    public static class ProjectSharingOps
    {
        public static IList<Guid> GetProjectSharedToUsers(Access access, Guid projectId) => SharingOps.SharedUsers(access, "Project", projectId);
    }
}

namespace PELDEBEX.ServerCluster.Index
{
    internal static class SearchWordExtensions
    {
        /// <summary>
        /// Splits each word so that every "other letter" (a CJK ideograph, kana, hangul…) stands
        /// alone, as the analyzer indexes them one by one; the runs between them stay whole.
        /// </summary>
        public static List<string> SplitWithOtherLetter(this IEnumerable<string> words)
        {
            var result = new List<string>();
            foreach (var word in words)
            {
                var run = new StringBuilder();
                foreach (var c in word)
                {
                    if (char.GetUnicodeCategory(c) != UnicodeCategory.OtherLetter)
                    {
                        run.Append(c);
                        continue;
                    }
                    if (run.Length > 0)
                        result.Add(run.ToString());
                    run.Clear();
                    result.Add(c.ToString());
                }
                if (run.Length > 0)
                    result.Add(run.ToString());
            }
            return result;
        }
    }
}
