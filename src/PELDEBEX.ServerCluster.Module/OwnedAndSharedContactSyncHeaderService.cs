/*
 * Builds dictionaries of contact sync headers keyed by contact id, each holding names, a removal
 * flag, a last-update time and email addresses. The main LoadAll chooses one of three loads: a
 * full first load, a load of changes since the last sync, or a load of the contacts linked from
 * given categories. Most headers come from LoadAllByiDs, which runs one contact query and attaches
 * emails taken from LoadAllByIds. When several sources give the same id, the entry written later
 * wins.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Property;
using System.Linq;
using System.Collections.Generic;
using Spring.Transaction;
using System;

namespace PELDEBEX.ServerCluster.Module
{
	public class OwnedAndSharedContactSyncHeaderService : IContactSyncHeaderService
	{
		private readonly IContactDao contactDao;

		private readonly IPropertyRelationDao propertyRelationDao;

		private readonly IEmailAddressDao emailAddressDao;

		private readonly IEntityRelationDao entityRelationDao;

		private readonly ISharedEntityDao sharedEntityDao;

		public OwnedAndSharedContactSyncHeaderService(IContactDao contactDao,
				IPropertyRelationDao propertyRelationDao, 
				IEmailAddressDao emailAddressDao, IEntityRelationDao entityRelationDao,
				ISharedEntityDao sharedEntityDao)
		{
			this.contactDao = contactDao;
			this.propertyRelationDao = propertyRelationDao;
			this.emailAddressDao = emailAddressDao;
			this.entityRelationDao = entityRelationDao;
			this.sharedEntityDao = sharedEntityDao;
		}

		/// <summary>
		/// Owned headers are loaded first and shared headers are then written over them by id. A
		/// contact that is both owned and shared therefore ends up with the shared query's header,
		/// which carries the same fields.
		/// </summary>
		private IDictionary<Guid, ContactSyncHeader> LoadAllInit(Guid userId)
		{
			// The first load leaves out removed owned contacts and removed shared contacts.
			var ownedContacts = LoadAllByiDs(from contact in contactDao.GetQuery()
							where contact.OwnerId == userId && !contact.IsRemoved
							select contact);
			// This query is never enumerated on its own; it is composed into the next query's
			// Contains.
			var sharedContactIds = from relation in sharedEntityDao.GetQuery()
							where relation.EntityType == EntityType.PARTNER 
							&& relation.UserId == userId && !relation.IsRemoved
							select relation.EntityId;
			var sharedContacts = from contact in contactDao.GetQuery() 
								   where sharedContactIds.Contains(contact.Id) && !contact.IsRemoved
								   select contact;
			foreach (var kvp in LoadAllByiDs(sharedContacts))
			{
				ownedContacts[kvp.Key] = kvp.Value;
			}
			return ownedContacts;
		}

		/// <summary>
		/// Owned contacts are matched with &gt;= on the timestamp but shared contacts with &gt;, so
		/// a shared contact stamped exactly at lastSyncedDateTime is left out by this step.
		/// </summary>
		private IDictionary<Guid, ContactSyncHeader> LoadAllSync(Guid userId, DateTime lastSyncedDateTime)
		{
			var ownedContacts = LoadAllByiDs(from contact in contactDao.GetQuery()
							where contact.OwnerId == userId &&
							contact.Timestamp >= lastSyncedDateTime
							select contact);
			var sharedEntityQuery = sharedEntityDao.GetQuery();
			var unOwnedContactIdQuery = from sharedEntity in sharedEntityQuery
							where sharedEntity.EntityType == EntityType.PARTNER
							&& sharedEntity.UserId == userId && !sharedEntity.IsRemoved
							select sharedEntity.EntityId;
			var sharedContacts = from contact in 
				contactDao.GetQuery().Where(contact =>
					unOwnedContactIdQuery.Contains(contact.Id))
								   where contact.Timestamp > lastSyncedDateTime
								   select contact;
			foreach (var kvp in LoadAllByiDs(sharedContacts))
			{
				ownedContacts[kvp.Key] = kvp.Value;
			}
			// This join has no IsRemoved filter, so shares revoked after the last sync are still
			// returned. They surface below as headers with IsRemoved set.
			var partnerSyncPartnerJoinLogQuery = from sharedEntity in sharedEntityQuery
												  join contact in contactDao.GetQuery()
												  on sharedEntity.EntityId equals contact.Id
												  where sharedEntity.EntityType == EntityType.PARTNER
												  && sharedEntity.UserId == userId
												  && sharedEntity.Timestamp > lastSyncedDateTime
												  select new { s = sharedEntity, c = contact };
			// ToLookup inside LoadAllByIds runs this query once, and the loop below runs the join
			// a second time.
			var partnerEmailLookup = LoadAllByIds(from partnerSyncPartnerJoinLog in partnerSyncPartnerJoinLogQuery
										   select partnerSyncPartnerJoinLog.c.Id,
					EntityType.PARTNER);
			var partnerContactLog = new Dictionary<Guid, ContactSyncHeader>();
			// If the join yields the same contact twice, the later row overwrites the earlier one.
			foreach (var partnerSyncPartnerJoinLog in partnerSyncPartnerJoinLogQuery)
			{
				ContactSyncHeader partner =
					new ContactSyncHeader()
					{
						Id = partnerSyncPartnerJoinLog.c.Id,
						FirstName = partnerSyncPartnerJoinLog.c.FirstName,
						MiddleName = partnerSyncPartnerJoinLog.c.MiddleName,
						LastName = partnerSyncPartnerJoinLog.c.LastName,
						IsRemoved = partnerSyncPartnerJoinLog.c.IsRemoved
							|| partnerSyncPartnerJoinLog.s.IsRemoved,
						LastUpdate = partnerSyncPartnerJoinLog.s.Timestamp
					};
				// This replaces the LastUpdate set in the initializer. A removed share reports the
				// share time; otherwise the later of the two times is used. For example, a contact
				// changed at 10:05 with a live share from 10:00 gives 10:05. If that share was
				// removed at 10:00, the result is 10:00.
				partner.LastUpdate = partnerSyncPartnerJoinLog.s.IsRemoved
					? partnerSyncPartnerJoinLog.s.Timestamp
					: partnerSyncPartnerJoinLog.c.Timestamp > partnerSyncPartnerJoinLog.s.Timestamp
					? partnerSyncPartnerJoinLog.c.Timestamp : partnerSyncPartnerJoinLog.s.Timestamp;
				partnerContactLog[partner.Id] = partner;
			}
			foreach (var id in partnerContactLog.Keys)
			{
				// The ILookup indexer returns an empty sequence for a missing key, so a contact
				// without emails gets an empty list instead of an exception.
				partnerContactLog[id].EmailAddresses = partnerEmailLookup[id].Select(e => e.Email).ToList();
			}
			// Share-change headers are written last, so they replace any owned or shared header
			// with the same id.
			foreach (var id in partnerContactLog.Keys)
			{
				ownedContacts[id] = partnerContactLog[id];
			}
			return ownedContacts;
		}

		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, ContactSyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime,
				ISet<Guid> categoryIds)
		{
			// A null or empty set means no category filter is applied.
			if(categoryIds == null || categoryIds.Count == 0)
			{
				// A last sync time of DateTime.MinValue or earlier marks a first sync.
				if(lastSyncedDateTime <= DateTime.MinValue)
				{
					return LoadAllInit(userId);
				} else
				{
					return LoadAllSync(userId, lastSyncedDateTime);
				}
			}
			// Only live Link relations from a Category on the left to a PARTNER on the right are
			// used, and their RightId is taken as the contact id. This branch ignores userId and
			// lastSyncedDateTime and does not filter out removed contacts.
			var contactRelationQuery = entityRelationDao.GetQuery()
							  .Where(relation =>
							    (relation.Type == EntityRelationType.Link)
							    &&
							    (relation.LeftType == EntityType.Category
							     && relation.RightType == EntityType.PARTNER)
							    && categoryIds.Contains(relation.LeftId)
							    && !relation.IsRemoved);
			var contactIdQuery = from relation in contactRelationQuery select relation.RightId;
			var contactQuery = from contact in contactDao.GetQuery()
							   where contactIdQuery.Contains(contact.Id)
							   select contact;

			return LoadAllByiDs(contactQuery);
		}
		
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, ContactSyncHeader> LoadAll(DateTime lastSyncedDateTime)
		{
			throw new NotSupportedException();
		}
		
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, ContactSyncHeader> LoadAll(IList<Guid> idList)
		{
			throw new NotSupportedException();
		}
		
		[Transaction(ReadOnly = true)]
		public ISet<Guid> LoadAllSystemContact()
		{
			throw new NotSupportedException();
		}

		private IDictionary<Guid, ContactSyncHeader> LoadAllByiDs(IQueryable<Contact> contactQuery)
		{
			// contactQuery is executed twice, once here for the ids and once for the headers
			// below.
			var emailLookup = LoadAllByIds(from contact in contactQuery
						   select contact.Id,
						   EntityType.PARTNER);
			// ToDictionary throws if the query returns the same Id twice.
			var idContactLookup = (from contact in contactQuery
						 select new ContactSyncHeader
						 {
							 Id = contact.Id,
							 FirstName = contact.FirstName,
							 MiddleName = contact.MiddleName,
							 LastName = contact.LastName,
							 IsRemoved = contact.IsRemoved,
							 LastUpdate = contact.Timestamp
						 }).ToDictionary(h => h.Id);
			foreach (var id in idContactLookup.Keys)
			{
				idContactLookup[id].EmailAddresses = emailLookup[id].Select(e => e.Email).ToList();
			}
			return idContactLookup;
		}

		/// <summary>
		/// Joins live property relations, whose right side is an EmailAddress and whose left side
		/// is an entity of the given type, to the email rows, and groups the rows by LeftId.
		/// ToLookup materializes the result, so later reads do not query again.
		/// </summary>
		private ILookup<Guid, EmailAddress> LoadAllByIds(IQueryable<Guid> entityIds, EntityType type = EntityType.PARTNER)
		{
			var contactEmailAddressLookup = from propertyRelation in propertyRelationDao.GetQuery()
										 join emailAddress in emailAddressDao.GetQuery()
										 on propertyRelation.RightId equals emailAddress.Id
										 where propertyRelation.LeftType == type &&
										 propertyRelation.RightType == PropertyType.EmailAddress &&
										 !propertyRelation.IsRemoved &&
										 entityIds.Contains(propertyRelation.LeftId)
										 select new { pr = propertyRelation, p = emailAddress };
			return (from contactEmailAddress in contactEmailAddressLookup
				select new {
					ContactId = contactEmailAddress.pr.LeftId,
					EmailAddress = contactEmailAddress.p
				}).ToLookup(e => e.ContactId, e => e.EmailAddress);
		}

		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, ContactSyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime)
		{
			// With null categories this follows the first-load or changes-since-last-sync branch.
			return LoadAll(userId, lastSyncedDateTime, null);
		}
		
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, ContactSyncHeader> LoadAll(Guid userId, IList<Guid> idList)
		{
			throw new NotSupportedException();
		}
	}
}
