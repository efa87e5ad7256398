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
        private readonly IPhoneAdditionDao m_phoneAdditionDao;

        public PhoneService(IPhoneDao phoneDao, IPhoneAdditionDao phoneAdditionDao, IIndexDao indexDao, IQueryService queryService)
            : base(phoneDao, indexDao, queryService)
        {
            m_phoneAdditionDao = phoneAdditionDao;
        }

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
            var saved = base.Save(phone);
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
            return m_phoneAdditionDao.Get(phoneId);
        }

        [Transaction(ReadOnly = true)]
        public IList<Phone> GetRelatedPhones(Guid ownerId, string phoneNumber)
        {
            return m_objectDao.GetQuery()
                .Where(phone => phone.OwnerId == ownerId && !phone.IsRemoved && (phone.CallerNumber == phoneNumber || phone.CalleeNumber == phoneNumber))
                .ToList();
        }

        [Transaction(ReadOnly = true)]
        public bool Exists(DateTime startTime, DateTime endTime, string sourceNumber, string destinationNumber, Guid ownerId, ItemDirection direction)
        {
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
                var addition = m_phoneAdditionDao.Get(listView.Id);
                if (addition != null)
                {
                    m_phoneAdditionDao.Delete(addition);
                }
                Delete(listView.Id);
            }
        }

        /// <summary>A call's links are kept by the PhoneTo* services, as for gatherings and rosters.</summary>
        public ListResponse<PhoneListView> LoadAllListView(Object.Entity entity, bool deepView, PageSortFilter pageSortFilter)
        {
            throw new NotSupportedException();
        }

        public IList<Object.Entity> LoadAllRelatedEntities(Guid itemId)
        {
            throw new NotSupportedException();
        }

        public bool HasRelation(Object.Entity entity, Guid itemId)
        {
            throw new NotSupportedException();
        }
    }
}
