/*
 * Stores phone calls as entities and keeps a side record for each call, the addition, under the
 * call's own id. Save writes the call and then its addition, Delete removes the addition before
 * the call, and GetPhoneAddition and Update reach the addition directly. Lookups find calls by
 * owner and number, or by exact times and numbers. The relation methods follow the PhoneToContact
 * and PhoneToCompany links, plus company member relations in the deep view, to list the calls of
 * an entity or the entities of a call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The phone call service behind PhoneServiceProxy, the phone relation service and the PBX
    /// capture: calls, and each call's addition (recording, voicemail, stage, known flag, comment)
    /// stored under the call's id.
    /// </summary>
    public class PhoneService : EntityService<Phone, PhoneListView, PhoneIndex>, IPhoneService
    {
        /// <summary>
        /// Holds one addition per call, keyed by the call id rather than by an id of its own.
        /// </summary>
        private readonly IPhoneAdditionDao m_phoneAdditionDao;
        private readonly IPhoneToCompanyDao m_phoneToCompanyDao;
        private readonly IPhoneToContactDao m_phoneToContactDao;
        /// <summary>
        /// Used only to read company-to-contact member relations in the deep company view.
        /// </summary>
        private readonly Relation.IEntityRelationDao m_entityRelationDao;

        public PhoneService(IPhoneDao phoneDao, IPhoneAdditionDao phoneAdditionDao, IIndexDao indexDao, IQueryService queryService,
            IPhoneToCompanyDao phoneToCompanyDao, IPhoneToContactDao phoneToContactDao, Relation.IEntityRelationDao entityRelationDao)
            : base(phoneDao, indexDao, queryService)
        {
            m_phoneAdditionDao = phoneAdditionDao;
            m_phoneToCompanyDao = phoneToCompanyDao;
            m_phoneToContactDao = phoneToContactDao;
            m_entityRelationDao = entityRelationDao;
        }

        /// <summary>
        /// Projects stored calls into list rows; addition fields such as the comment or the
        /// recording are not part of the row.
        /// </summary>
        protected override Expression<Func<Phone, PhoneListView>> EntityToListView()
        {
            return q => new PhoneListView
            {
                Id = q.Id,
                Version = q.Version,
                CreatedBy = q.CreatedBy,
                CreatedOn = q.CreatedOn,
                ModifiedBy = q.ModifiedBy,
                ModifiedOn = q.ModifiedOn,
                OwnerId = q.OwnerId,
                StartTime = q.StartTime,
                Duration = q.Duration,
                CallerName = q.CallerName,
                CallerNumber = q.CallerNumber,
                CalleeName = q.CalleeName,
                CalleeNumber = q.CalleeNumber,
                Status = q.Status,
                Direction = q.Direction
            };
        }

        /// <summary>Saves the call and, under the same id, its addition.</summary>
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public override Phone Save(Phone phone)
        {
            // The base save runs first so the addition can take the saved call's id; both writes
            // run inside this method's single transaction.
            var saved = base.Save(phone);
            // The addition's values come from the incoming call, and the addition is saved on
            // every call save, whether the call is new or existing.
            m_phoneAdditionDao.Save(new PhoneAddition
            {
                Id = saved.Id,
                RecordingBinaryFileId = phone.RecordingBinaryFileId,
                VoicemailBinaryFileId = phone.VoicemailBinaryFileId,
                IsKnown = phone.IsKnown,
                HasComment = phone.HasComment,
                Comment = phone.Comment
            });
            return saved;
        }

        [Transaction(ReadOnly = true)]
        public PhoneAddition GetPhoneAddition(Guid phoneId)
        {
            // Takes the call id, since the addition shares it.
            return m_phoneAdditionDao.Get(phoneId);
        }

        [Transaction(ReadOnly = true)]
        public IList<Phone> GetRelatedPhones(Guid ownerId, string phoneNumber)
        {
            // Matches the number text exactly on either side of the call, and only for this
            // owner's calls that are not removed.
            return m_objectDao.GetQuery()
                .Where(phone => phone.OwnerId == ownerId && !phone.IsRemoved && (phone.CallerNumber == phoneNumber || phone.CalleeNumber == phoneNumber))
                .ToList();
        }

        [Transaction(ReadOnly = true)]
        public bool Exists(DateTime startTime, DateTime endTime, string sourceNumber, string destinationNumber, Guid ownerId, ItemDirection direction)
        {
            // All six values must match exactly; removed calls count too, as there is no IsRemoved
            // filter.
            return m_objectDao.GetQuery().Any(phone => phone.StartTime == startTime && phone.EndTime == endTime && phone.SourceNumber == sourceNumber
                && phone.DestinationNumber == destinationNumber && phone.OwnerId == ownerId && phone.Direction == direction);
        }

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public PhoneAddition Update(PhoneAddition phoneAddition)
        {
            return m_phoneAdditionDao.Update(phoneAddition);
        }

        /// <summary>The additions of every call in the time window between the two numbers.</summary>
        [Transaction(ReadOnly = true)]
        public IList<PhoneAddition> LoadPhoneAdditions(DateTime startTime, DateTime endTime, string sourceNumber, string destinationNumber)
        {
            // The id query stays an IQueryable, so the Contains below runs in the database as one
            // query; neither the owner nor the removed flag narrows it.
            var phoneIds = m_objectDao.GetQuery()
                .Where(phone => phone.StartTime == startTime && phone.EndTime == endTime && phone.SourceNumber == sourceNumber && phone.DestinationNumber == destinationNumber)
                .Select(phone => phone.Id);
            return m_phoneAdditionDao.GetQuery().Where(addition => phoneIds.Contains(addition.Id)).ToList();
        }

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public void Delete(IList<PhoneListView> listViews)
        {
            if (listViews == null)
            {
                throw new ArgumentNullException(nameof(listViews));
            }
            foreach (var listView in listViews)
            {
                // The addition goes first, and a call without one is still deleted; each call
                // itself goes through the base Delete by id.
                var addition = m_phoneAdditionDao.Get(listView.Id);
                if (addition != null)
                {
                    m_phoneAdditionDao.Delete(addition);
                }
                Delete(listView.Id);
            }
        }

        /// <summary>The calls linked to a company (in the deep view also those of its member contacts) or to a contact, through
        /// the PhoneTo* links, as the ticket and waybill services list theirs.</summary>
        [Transaction(ReadOnly = true)]
        public ListResponse<PhoneListView> LoadAllListView(Object.Entity entity, bool deepView, PageSortFilter pageSortFilter)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }
            if (pageSortFilter == null)
            {
                throw new ArgumentNullException(nameof(pageSortFilter));
            }
            switch (entity.EntityType)
            {
                case EntityType.Company:
                    // Kept as a query, so the list view call can filter by it in the database.
                    var ids = m_phoneToCompanyDao.GetQuery().Where(link => link.CompanyId == entity.Id).Select(link => link.PhoneId);
                    if (!deepView)
                    {
                        return LoadAllListView(pageSortFilter, ids);
                    }
                    // Follows the company's non-removed Member relations to contacts, then those
                    // contacts' phone links, yielding call ids.
                    var contactIds = m_entityRelationDao.GetQuery()
                        .Join(m_phoneToContactDao.GetQuery(), er => er.RightId, link => link.ContactId, (er, link) => new { er, link })
                        .Where(t => t.er.LeftType == EntityType.Company && t.er.RightType == EntityType.Contact
                                    && !t.er.IsRemoved && t.er.LeftId == entity.Id && t.er.Type == EntityRelationType.Member)
                        .Select(t => t.link.PhoneId);
                    // The deep view passes the company's own call ids and its members' call ids as
                    // two separate sources.
                    return LoadAllListView(pageSortFilter, new List<IEnumerable<Guid>> { ids, contactIds });
                case EntityType.Contact:
                    return LoadAllListView(pageSortFilter, m_phoneToContactDao.GetQuery().Where(link => link.ContactId == entity.Id).Select(link => link.PhoneId));
                default:
                    // Only companies and contacts have call links; any other entity type is
                    // refused.
                    throw new ArgumentOutOfRangeException(nameof(entity));
            }
        }

        [Transaction(ReadOnly = true)]
        public IList<Object.Entity> LoadAllRelatedEntities(Guid itemId)
        {
            // Each link list is loaded before being mapped to Entity, so the constructor runs in
            // memory; contacts are listed before companies.
            return m_phoneToContactDao.GetQuery().Where(link => link.PhoneId == itemId).Select(link => link.ContactId).ToList()
                .Select(id => new Object.Entity(EntityType.Contact, id))
                .Concat(m_phoneToCompanyDao.GetQuery().Where(link => link.PhoneId == itemId).Select(link => link.CompanyId).ToList()
                    .Select(id => new Object.Entity(EntityType.Company, id)))
                .ToList();
        }

        [Transaction(ReadOnly = true)]
        public bool HasRelation(Object.Entity entity, Guid itemId)
        {
            // A null entity gives a null type, which falls to the default and returns false rather
            // than throwing.
            switch (entity?.EntityType)
            {
                case EntityType.Company:
                    return m_phoneToCompanyDao.GetQuery().Any(link => link.PhoneId == itemId && link.CompanyId == entity.Id);
                case EntityType.Contact:
                    return m_phoneToContactDao.GetQuery().Any(link => link.PhoneId == itemId && link.ContactId == entity.Id);
                default:
                    return false;
            }
        }
    }
}
