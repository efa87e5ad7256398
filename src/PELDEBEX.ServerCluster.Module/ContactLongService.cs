/*
 * Loads and stores a contact with everything attached to it, and finds contacts and companies by
 * e-mail address. ContactLongService writes the contact row first. SaveParts then reconciles the
 * contact's e-mail, phone and post properties through the shared PropertyRelationParts extensions,
 * its business links through EntityRelation rows, and its extension record keyed by the contact
 * id. EmailAddressOps runs SQL through an Access object and reads the rows from the connection's
 * reader after each query. PluginGroups holds the key for one plug-in's server settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Server.Config
{
    /// <summary>
    /// The keys that the plug-ins' server settings are stored under.
    /// </summary>
    public static class PluginGroups
    {
        public const string DrataLorApi = "DrataLorApi";
    }
}

namespace PELDEBEX.ServerCluster.Client
{
    /// <summary>
    /// A contact as a whole: the contact with its addresses, phone numbers, business entities and extra fields.
    /// </summary>
    public interface IContactService
    {
        ContactLong Get(Guid id);

        ContactLong Save(ContactLong contactLong, bool replicateMode);

        ContactLong Update(ContactLong contactLong);

        void Delete(Guid id);
    }
}

namespace PELDEBEX.ServerCluster.Database
{
    public static class EmailAddressOps
    {
        /// <summary>
        /// The first live contact of the user that has this e-mail address, or null.
        /// </summary>
        public static Object.Entity LoadFirstContactByEmailAddress(Access access, Guid userId, string emailAddress)
        {
            // Enum values are passed as ints because the query compares them with the stored type
            // columns.
            var parameters = new Parameters();
            parameters.Add("@email", emailAddress);
            parameters.Add("@userId", userId);
            parameters.Add("@contactType", (int)EntityType.Contact);
            parameters.Add("@emailType", (int)PropertyType.EmailAddress);
            // Contact reaches e-mail only through a live relation to a live address. Ordering by
            // CreatedOn with LIMIT 1 returns the oldest matching contact.
            access.Query(@"SELECT c.Id FROM Contact c
                INNER JOIN PropertyRelation pr ON pr.LeftId = c.Id AND pr.LeftType = @contactType AND pr.RightType = @emailType AND NOT pr.IsRemoved
                INNER JOIN EmailAddress e ON e.Id = pr.RightId AND NOT e.IsRemoved
                WHERE e.Email = @email AND c.OwnerId = @userId AND NOT c.IsRemoved
                ORDER BY c.CreatedOn LIMIT 1", parameters);
            // The reader holds the result of the Query call just before it, so the two calls must
            // stay in this order; using disposes the reader.
            using (var reader = access.Connection.ADOReader)
            {
                // Column 0 is c.Id; a null reader or no row gives null.
                return reader != null && reader.Read() ? new Object.Entity(EntityType.Contact, reader.GetGuid(0)) : null;
            }
        }

        /// <summary>The user's live contacts and companies that have this e-mail address.</summary>
        public static IList<Object.Entity> LoadAllEntitiesByEmailAddress(Access db, Guid accountId, string emailAddress)
        {
            // The owner filter keeps only the user's own rows.
            return LoadEntitiesByEmailAddress(db, accountId, emailAddress, "o.OwnerId = @userId");
        }

        /// <summary>The live contacts and companies of other owners, shared with the user, that have this e-mail address.</summary>
        public static IList<Object.Entity> LoadAllSharedEntitiesByEmailAddress(Access db, Guid accountId, string emailAddress)
        {
            // Rows of other owners count only where the user has a live SharedEntity row for them.
            return LoadEntitiesByEmailAddress(db, accountId, emailAddress, @"o.OwnerId <> @userId AND EXISTS (SELECT 1 FROM SharedEntity s
                WHERE s.EntityId = o.Id AND s.UserId = @userId AND NOT s.IsRemoved)");
        }

        /// <summary>
        /// The owner text is concatenated into the SQL rather than bound as a parameter; both
        /// callers pass fixed fragments.
        /// </summary>
        private static IList<Object.Entity> LoadEntitiesByEmailAddress(Access db, Guid userId, string emailAddress, string owner)
        {
            var parameters = new Parameters();
            parameters.Add("@email", emailAddress);
            parameters.Add("@userId", userId);
            parameters.Add("@contactType", (int)EntityType.Contact);
            parameters.Add("@companyType", (int)EntityType.Company);
            parameters.Add("@emailType", (int)PropertyType.EmailAddress);
            // UNION ALL tags each row with its entity type, so one join on PropertyRelation covers
            // both tables. Matching LeftType to that tag keeps a company's relation from matching
            // a contact that has the same id.
            db.Query(@"SELECT o.EntityType, o.Id FROM (SELECT @contactType AS EntityType, Id, OwnerId, IsRemoved FROM Contact
                UNION ALL SELECT @companyType, Id, OwnerId, IsRemoved FROM Company) o
                INNER JOIN PropertyRelation pr ON pr.LeftId = o.Id AND pr.LeftType = o.EntityType AND pr.RightType = @emailType AND NOT pr.IsRemoved
                INNER JOIN EmailAddress e ON e.Id = pr.RightId AND NOT e.IsRemoved
                WHERE e.Email = @email AND NOT o.IsRemoved AND " + owner, parameters);
            var entities = new List<Object.Entity>();
            using (var reader = db.Connection.ADOReader)
            {
                while (reader != null && reader.Read())
                {
                    // The type column is built from a parameter, so its CLR type depends on the
                    // provider; Convert.ToInt32 accepts any numeric type before the cast to
                    // EntityType.
                    entities.Add(new Object.Entity((EntityType)Convert.ToInt32(reader.GetValue(0)), reader.GetGuid(1)));
                }
            }
            // Empty when nothing matches or the reader is null.
            return entities;
        }
    }
}

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Keeps a ContactLong: the contact row, its e-mail addresses, phone numbers and post addresses through
    /// property relations, its business entities through business relations, and its extra fields.
    /// </summary>
    public class ContactLongService : Client.IContactService
    {
        private readonly IContactDao _contactDao;
        private readonly IEmailAddressDao _emailAddressDao;
        private readonly IPhoneNumberDao _phoneNumberDao;
        private readonly IPostAddressDao _postAddressDao;
        private readonly IPropertyRelationDao _propertyRelationDao;
        private readonly IEntityRelationDao _entityRelationDao;
        private readonly IExtensionFactory _extensionFactory;

        public ContactLongService(IContactDao contactDao, IEmailAddressDao emailAddressDao, IPhoneNumberDao phoneNumberDao,
            IPostAddressDao postAddressDao, IPropertyRelationDao propertyRelationDao, IEntityRelationDao entityRelationDao,
            IExtensionFactory extensionFactory)
        {
            _contactDao = contactDao;
            _emailAddressDao = emailAddressDao;
            _phoneNumberDao = phoneNumberDao;
            _postAddressDao = postAddressDao;
            _propertyRelationDao = propertyRelationDao;
            _entityRelationDao = entityRelationDao;
            _extensionFactory = extensionFactory;
        }

        /// <summary>
        /// An unknown id gives a ContactLong whose Contact is null.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public ContactLong Get(Guid id)
        {
            // A soft-removed contact is treated like a missing one.
            var contact = _contactDao.Get(id);
            if (contact == null || contact.IsRemoved)
            {
                return new ContactLong();
            }

            return new ContactLong
            {
                Contact = ToEntity(contact),
                EmailAddresses = LoadProperties(id, PropertyType.EmailAddress, _emailAddressDao),
                PhoneNumbers = LoadProperties(id, PropertyType.PhoneNumber, _phoneNumberDao),
                PostAddresses = LoadProperties(id, PropertyType.PostAddress, _postAddressDao),
                BusinessEntities = BusinessRelations(id).Select(e => new Object.Entity(e.RightType, e.RightId)).ToList(),
                Extension = _extensionFactory.ContactExtensionDao.Load(id)
            };
        }

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public ContactLong Save(ContactLong contactLong, bool replicateMode)
        {
            // The flag goes into the context header before the DAO save, so code that runs during
            // the save can read it.
            ContextHeader.AddHeader("ReplicateMode", replicateMode);
            // FromEntity fills a fresh Contact, so Id and Version come from the DAO's save.
            var contact = FromEntity(contactLong.Contact, new Contact());
            // Without an OwnerEntity, the owner stays what FromEntity left: the new object's own
            // value here, and the stored value in Update.
            contact.OwnerId = contactLong.OwnerEntity?.Id ?? contact.OwnerId;
            // A replicated save keeps the contact's own time (the object listener leaves it); one that comes without
            // (a sync's new contact) is stamped now. Any other save is stamped by the listener, which then also names the
            // calling user as creator and modifier (a stamped contact counts there as a replicated one).
            if (replicateMode)
            {
                // Example: an incoming Timestamp of DateTime.MinValue becomes the trimmed UTC now,
                // and any other value is kept.
                contact.Timestamp = contactLong.Contact.Timestamp == DateTime.MinValue ? new DateTimeSystem().UtcNowTrimed : contactLong.Contact.Timestamp;
            }
            // The id is written back before SaveParts, which reads it from contactLong.Contact.Id;
            // swapping these two steps would link the parts to the old id.
            contactLong.Contact.Id = _contactDao.Save(contact).Id;
            SaveParts(contactLong);
            return contactLong;
        }

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public ContactLong Update(ContactLong contactLong)
        {
            // The stored contact is loaded and overwritten field by field, so Id, Version and
            // Timestamp keep their stored values.
            var contact = FromEntity(contactLong.Contact, _contactDao.Get(contactLong.Contact.Id));
            contact.OwnerId = contactLong.OwnerEntity?.Id ?? contact.OwnerId;
            // The row is updated before SaveParts, matching the order used in Save.
            _contactDao.Update(contact);
            SaveParts(contactLong);
            return contactLong;
        }

        [Transaction]
        public void Delete(Guid id)
        {
            _contactDao.Delete(id);
        }

        /// <summary>
        /// New addresses and numbers are stored and linked, listed ones updated, the ones no longer listed lose their link; business
        /// entities are linked and unlinked the same way; the extra fields are stored under the contact's id.
        /// </summary>
        private void SaveParts(ContactLong contactLong)
        {
            var id = contactLong.Contact.Id;
            // A post address with an empty FullAddress gets its ToString text before it is stored.
            foreach (var postAddress in contactLong.PostAddresses.Where(e => string.IsNullOrEmpty(e.FullAddress)))
            {
                postAddress.FullAddress = postAddress.ToString();
            }
            SaveProperties(id, PropertyType.EmailAddress, contactLong.EmailAddresses, _emailAddressDao);
            SaveProperties(id, PropertyType.PhoneNumber, contactLong.PhoneNumbers, _phoneNumberDao);
            SaveProperties(id, PropertyType.PostAddress, contactLong.PostAddresses, _postAddressDao);

            // The relations are read once and materialized, so both loops below compare against
            // the links as they were before any change.
            var relations = BusinessRelations(id);
            // A contact made by a sync (the WordPress contact converter) comes without business entities.
            var businessEntities = contactLong.BusinessEntities ?? new List<Object.Entity>();
            // A link is kept only if the list holds the same type and id. Example: links to X and
            // Y and a list of X and Z: Y is unlinked, Z is linked, and X is left as it is.
            foreach (var relation in relations.Where(r => !businessEntities.Any(e => e.EntityType == r.RightType && e.Id == r.RightId)))
            {
                _entityRelationDao.Delete(relation);
            }
            foreach (var entity in businessEntities.Where(e => !relations.Any(r => r.RightType == e.EntityType && r.RightId == e.Id)))
            {
                _entityRelationDao.Save(new EntityRelation(EntityType.Contact, id, entity.EntityType, entity.Id, EntityRelationType.Business));
            }

            // A null Extension leaves any stored extension record untouched.
            if (contactLong.Extension != null)
            {
                // The extension shares the contact's id, which is what Get loads it by.
                contactLong.Extension.Id = id;
                _extensionFactory.ContactExtensionDao.SaveOrUpdate(contactLong.Extension);
            }
        }

        /// <summary>
        /// Live business links whose left side is this contact.
        /// </summary>
        private IList<EntityRelation> BusinessRelations(Guid id)
        {
            return _entityRelationDao.GetQuery().Where(e => e.LeftType == EntityType.Contact && e.LeftId == id
                && e.Type == EntityRelationType.Business && !e.IsRemoved).ToList();
        }

        /// <summary>
        /// Fixes the owner type to Contact for the shared property loader.
        /// </summary>
        private IList<T> LoadProperties<T>(Guid id, PropertyType type, IObjectDao<T> dao) where T : ObjectBase =>
            _propertyRelationDao.LoadProperties(EntityType.Contact, id, type, dao);

        /// <summary>
        /// Fixes the owner type to Contact for the shared property reconciler.
        /// </summary>
        private void SaveProperties<T>(Guid id, PropertyType type, IList<T> properties, IObjectDao<T> dao) where T : ObjectBase =>
            _propertyRelationDao.SaveProperties(EntityType.Contact, id, type, properties, dao);

        /// <summary>
        /// A null Birthday becomes DateTime.MinValue here, and FromEntity turns it back into null.
        /// </summary>
        private static Entity.Contact ToEntity(Contact contact)
        {
            return new Entity.Contact
            {
                Id = contact.Id, Version = contact.Version, Timestamp = contact.Timestamp, OwnerId = contact.OwnerId,
                CreatedBy = contact.CreatedBy, CreatedOn = contact.CreatedOn, ModifiedBy = contact.ModifiedBy, ModifiedOn = contact.ModifiedOn,
                Prefix = contact.Prefix, FirstName = contact.FirstName, LastName = contact.LastName, MiddleName = contact.MiddleName,
                JobTitle = contact.JobTitle, Comment = contact.Comment, Homepage = contact.Homepage, IsDisabled = contact.IsDisabled,
                IsPurchased = contact.IsPurchased, Prohibited = contact.Prohibited, Priority = contact.Priority,
                Birthday = contact.Birthday ?? DateTime.MinValue, IndexUpdate = contact.IndexUpdate
            };
        }

        /// <summary>
        /// Copies only the editable fields and leaves Id, Version, Timestamp and OwnerId to the
        /// caller.
        /// </summary>
        private static Contact FromEntity(Entity.Contact source, Contact contact)
        {
            contact.Prefix = source.Prefix;
            contact.FirstName = source.FirstName;
            contact.LastName = source.LastName;
            contact.MiddleName = source.MiddleName;
            contact.JobTitle = source.JobTitle;
            contact.Comment = source.Comment;
            contact.Homepage = source.Homepage;
            contact.IsDisabled = source.IsDisabled;
            contact.IsPurchased = source.IsPurchased;
            contact.Prohibited = source.Prohibited;
            contact.Priority = source.Priority;
            // DateTime.MinValue stands for no birthday, matching ToEntity.
            contact.Birthday = source.Birthday == DateTime.MinValue ? (DateTime?)null : source.Birthday;
            contact.IndexUpdate = source.IndexUpdate;
            // Who made and last changed it, where the caller names them (a sync names the users it pairs).
            contact.CreatedBy = source.CreatedBy == Guid.Empty ? contact.CreatedBy : source.CreatedBy;
            contact.ModifiedBy = source.ModifiedBy == Guid.Empty ? contact.ModifiedBy : source.ModifiedBy;
            return contact;
        }
    }
}
