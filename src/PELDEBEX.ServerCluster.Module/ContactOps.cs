using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Contacts read through the raw database access.
    /// </summary>
    public static class ContactOps
    {
        /// <summary>
        /// The contact with its e-mail, phone and post addresses and extra fields, or null when no contact has that id.
        /// </summary>
        public static Client.ContactLong Read(Access access, Guid contactId)
        {
            var contact = Database.EntityDao<Contact>.Read(access, contactId);
            if (contact == null)
                return null;
            return new Client.ContactLong
            {
                Contact = contact,
                EmailAddresses = Properties<Property.EmailAddress>(access, EntityType.Contact, contactId, PropertyType.EmailAddress),
                PhoneNumbers = Properties<Property.PhoneNumber>(access, EntityType.Contact, contactId, PropertyType.PhoneNumber),
                PostAddresses = Properties<Property.PostAddress>(access, EntityType.Contact, contactId, PropertyType.PostAddress),
                Extension = ExtensionDaoFactory.ContactExtensionDao.Load(contactId)
            };
        }

        /// <summary>
        /// The ids of the contacts whose index flag is the given method.
        /// </summary>
        public static IList<Guid> LoadAllRequiredIndexContactIds(Access access, DBIndexUpdateMethod method) => IndexUpdateOps.Ids(access, "Contact", method);

        /// <summary>
        /// Marks the contact as indexed.
        /// </summary>
        public static void UpdateIndexField(Access access, Guid contactId) => IndexUpdateOps.Ready(access, "Contact", contactId);

        /// <summary>
        /// The names of the companies the contact works for.
        /// </summary>
        public static IList<string> ReadRelatedCompanyNames(Access access, Guid contactId)
        {
            var parameters = new Parameters();
            parameters.Add("@LeftType", (int)EntityType.Contact);
            parameters.Add("@LeftId", contactId);
            parameters.Add("@RightType", (int)EntityType.Company);
            parameters.Add("@Type", (int)EntityRelationType.Business);
            access.Query("SELECT c.Name FROM Company c INNER JOIN EntityRelation r ON r.RightId = c.Id WHERE r.LeftType = @LeftType"
                + " AND r.LeftId = @LeftId AND r.RightType = @RightType AND r.Type = @Type AND r.IsRemoved = 0", parameters);
            var names = new List<string>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                    names.Add(reader["Name"] as string);
            }
            return names;
        }

        /// <summary>
        /// The contact that stands for the system user, or null.
        /// </summary>
        public static Contact ReadSystemContactByUserId(Access access, Guid userId)
        {
            var parameters = new Parameters();
            parameters.Add("@UserId", userId);
            return Database.EntityDao<Contact>.Load(access, "SELECT c.* FROM Contact c INNER JOIN SystemUser u ON u.SystemContactId = c.Id WHERE u.Id = @UserId", parameters);
        }

        /// <summary>
        /// The properties of one type of a contact or company, through its property relations.
        /// </summary>
        public static IList<T> Properties<T>(Access access, EntityType entityType, Guid entityId, PropertyType type) where T : class, IObjectBase
        {
            var parameters = new Parameters();
            parameters.Add("@LeftType", (int)entityType);
            parameters.Add("@LeftId", entityId);
            parameters.Add("@RightType", (int)type);
            return Database.EntityDao<T>.LoadAll(access, "SELECT p.* FROM " + type + " p INNER JOIN PropertyRelation r ON r.RightId = p.Id"
                + " WHERE r.LeftType = @LeftType AND r.LeftId = @LeftId AND r.RightType = @RightType AND r.IsRemoved = 0", parameters);
        }
    }
}
