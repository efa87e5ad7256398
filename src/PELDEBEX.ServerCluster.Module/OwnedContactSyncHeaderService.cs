/*
 * Builds contact sync headers (identity, name parts, owner, removal flag, timestamp and email
 * addresses) for contacts filtered by owner, change time or explicit ids, using read-only
 * transactions. Each public load projects contacts through ObjectToSyncHeader and then fills
 * EmailAddresses from a lookup that GetEmailAddresses builds from email property relations.
 * Results come back keyed by contact Id. LoadAllSystemContact separately collects the right-hand
 * ids of contact-to-contact Business relations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	public class OwnedContactSyncHeaderService : IContactSyncHeaderService
	{
		private readonly IContactDao contactDao;
		private readonly IPropertyRelationDao propertyRelationDao;
		private readonly IEmailAddressDao emailAddressDao;
		private readonly IEntityRelationDao entityRelationDao;

		public OwnedContactSyncHeaderService(IContactDao contactDao, IPropertyRelationDao propertyRelationDao,
			IEmailAddressDao emailAddressDao, IEntityRelationDao entityRelationDao)
		{
			this.contactDao = contactDao;
			this.propertyRelationDao = propertyRelationDao;
			this.emailAddressDao = emailAddressDao;
			this.entityRelationDao = entityRelationDao;
		}

		/// <summary>
		/// Kept as an expression tree so that Select on the IQueryable hands the projection to the
		/// query provider, which fetches only these columns rather than whole Contact entities.
		/// LastUpdate comes from Timestamp.
		/// </summary>
		protected Expression<Func<Contact, ContactSyncHeader>> ObjectToSyncHeader
		{
			get
			{
				return bp =>
					new ContactSyncHeader
					{
						Id = bp.Id,
						FirstName = bp.FirstName,
						MiddleName = bp.MiddleName,
						LastName = bp.LastName,
						OwnerId = bp.OwnerId,
						IsRemoved = bp.IsRemoved,
						LastUpdate = bp.Timestamp
					};
			}
		}

		/// <inheritdoc />
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, ContactSyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime,
			ISet<Guid> categoryIds)
		{
			var query = contactDao.GetQuery();

			// The timestamp test is inclusive, so a contact changed exactly at lastSyncedDateTime
			// is returned again on the next sync. ToDictionary throws if two rows share an Id.
			var result = query.Where(bp => bp.OwnerId == userId
				                               && bp.Timestamp >= lastSyncedDateTime)
				.Select(ObjectToSyncHeader).ToDictionary(dto => dto.Id);

			// The same filter is built again as a query of ids, so the email lookup can use it as
			// a subquery instead of a materialized id list.
			var contactQuery = contactDao.GetQuery().Where(bp => bp.OwnerId == userId
				&& bp.Timestamp >= lastSyncedDateTime);

			var contactIdQuery = contactQuery.Select(bp => bp.Id);

			var emailProperties = this.GetEmailAddresses(EntityType.Contact, contactIdQuery);

			// Indexing an ILookup with a missing key yields an empty sequence, so a contact with
			// no email relation gets an empty list rather than an exception.
			foreach (var contactId in result.Keys)
			{
				result[contactId].EmailAddresses = emailProperties[contactId].Select(ep => ep.Email).ToList();
			}

			return result;
		}

		/// <inheritdoc />
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, ContactSyncHeader> LoadAll(DateTime lastSyncedDateTime)
		{
			var query = contactDao.GetQuery();

			// Limits the result to contacts whose OwnerId is set, for any owner.
			var result = query.Where(bp => bp.OwnerId != Guid.Empty
			                               && bp.Timestamp >= lastSyncedDateTime)
				.Select(ObjectToSyncHeader).ToDictionary(dto => dto.Id);

			var contactQuery = contactDao.GetQuery().Where(bp => bp.OwnerId != Guid.Empty
			                                                     && bp.Timestamp >= lastSyncedDateTime);

			var contactIdQuery = contactQuery.Select(bp => bp.Id);

			var emailProperties = this.GetEmailAddresses(EntityType.Contact, contactIdQuery);

			foreach (var contactId in result.Keys)
			{
				result[contactId].EmailAddresses = emailProperties[contactId].Select(ep => ep.Email).ToList();
			}

			return result;
		}
		
		/// <inheritdoc />
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, ContactSyncHeader> LoadAll(IList<Guid> idList)
		{
			var result = new Dictionary<Guid, ContactSyncHeader>();
			
			// The ids are queried in chunks produced by Split(2000), so each Contains filter
			// carries only that chunk's ids.
			var splitList = idList.Split(2000);
			foreach (var tempIdList in splitList)
			{
				IQueryable<Contact> query = this.contactDao.GetQuery();

				IQueryable<ContactSyncHeader> resultQuery = query.Where(bp => bp.OwnerId != Guid.Empty
				                                                              && tempIdList.Contains(bp.Id))
					.Select(ObjectToSyncHeader);

				var emailProperties = this.GetEmailAddresses(EntityType.Contact, tempIdList);

				// Enumerating resultQuery runs the contact query for this chunk. An id that occurs
				// in more than one chunk overwrites the earlier entry in result.
				foreach (var contactSyncHeader in resultQuery)
				{
					contactSyncHeader.EmailAddresses =
						emailProperties[contactSyncHeader.Id].Select(ep => ep.Email).ToList();
					result[contactSyncHeader.Id] = contactSyncHeader;
				}
			}

			return result;
		}
		
		/// <inheritdoc />
		[Transaction(ReadOnly = true)]
		public ISet<Guid> LoadAllSystemContact()
		{
			var query = entityRelationDao.GetQuery();

			// Matches relations with Contact on both sides and the Business relation type, and
			// keeps only the right-hand contact id.
			var systemContactDtoQuery =
				query.Where(rel => (int) rel.LeftType == (int) EntityType.Contact && (int) rel.RightType == (int) EntityType.Contact &&
				                   (int) rel.Type == (int) EntityRelationType.Business).Select(bp => bp.RightId);

			// The HashSet removes duplicates, so a contact that is the right side of several such
			// relations appears once.
			return new HashSet<Guid>(systemContactDtoQuery.ToList());
		}

		/// <summary>
		/// Joins property relations to email addresses on RightId = EmailAddress.Id. It keeps rows
		/// whose left side has the given type and whose right side is an email address and that are
		/// not removed, and groups the addresses by the owning entity's id (LeftId). The ids come
		/// from a query, so they are filtered inside the same database query.
		/// </summary>
		private ILookup<Guid, EmailAddress> GetEmailAddresses(EntityType type, IQueryable<Guid> entityIds)
		{
			IQueryable<PropertyRelation> propertyRelationQuery = this.propertyRelationDao.GetQuery();
			IQueryable<EmailAddress> emailAddressQuery = this.emailAddressDao.GetQuery();

			var query =
				propertyRelationQuery.Join(emailAddressQuery, pr => pr.RightId, p => p.Id,
						(ppr, p) => new {pr = ppr, p = p})
					.Where(rel => (int) rel.pr.LeftType == (int) type
					              && (int) rel.pr.RightType == (int) PropertyType.EmailAddress &&
					              !rel.pr.IsRemoved && entityIds.Contains(rel.pr.LeftId))
					.Select(m => new {ContactId = m.pr.LeftId, EmailAddress = m.p});

			return query.ToLookup(e => e.ContactId, e => e.EmailAddress);
		}

		/// <summary>
		/// Same join and filters as the queryable overload, but the ids are an in-memory list
		/// passed into the Contains filter; callers pass one chunk at a time.
		/// </summary>
		private ILookup<Guid, EmailAddress> GetEmailAddresses(EntityType type, IList<Guid> entityIds)
		{
			IQueryable<PropertyRelation> propertyRelationQuery = this.propertyRelationDao.GetQuery();
			IQueryable<EmailAddress> emailAddressQuery = this.emailAddressDao.GetQuery();

			var query =
				propertyRelationQuery.Join(emailAddressQuery, pr => pr.RightId, p => p.Id,
						(ppr, p) => new {pr = ppr, p = p})
					.Where(rel => (int) rel.pr.LeftType == (int) type
					              && (int) rel.pr.RightType == (int) PropertyType.EmailAddress &&
					              !rel.pr.IsRemoved && entityIds.Contains(rel.pr.LeftId))
					.Select(m => new {ContactId = m.pr.LeftId, EmailAddress = m.p});

			return query.ToLookup(e => e.ContactId, e => e.EmailAddress);
		}

		/// <inheritdoc />
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, ContactSyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime)
		{
			// Passes a null category set, so this overload returns the same owner-and-timestamp
			// result as the three-argument form.
			return LoadAll(userId, lastSyncedDateTime, (ISet<Guid>) null);
		}

		/// <inheritdoc />
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, ContactSyncHeader> LoadAll(Guid userId, IList<Guid> idList)
		{
			var result = new Dictionary<Guid, ContactSyncHeader>();

			var splitList = idList.Split(2000);
			foreach (var tempIdList in splitList)
			{
				IQueryable<Contact> query = this.contactDao.GetQuery();

				// Unlike the id-only overload, this requires the contact to belong to userId, so
				// ids owned by others are silently left out of the result.
				IQueryable<ContactSyncHeader> resultQuery = query.Where(bp => bp.OwnerId == userId
				                                                              && tempIdList.Contains(bp.Id))
					.Select(ObjectToSyncHeader);

				var emailProperties = this.GetEmailAddresses(EntityType.Contact, tempIdList);

				foreach (var contactSyncHeader in resultQuery)
				{
					contactSyncHeader.EmailAddresses =
						emailProperties[contactSyncHeader.Id].Select(ep => ep.Email).ToList();
					result[contactSyncHeader.Id] = contactSyncHeader;
				}
			}

			return result;
		}
	}
}
