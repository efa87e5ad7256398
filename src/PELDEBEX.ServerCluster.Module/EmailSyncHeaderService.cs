/*
 * Builds per-user sync headers for emails, telling a client which emails changed or were removed,
 * either since a given time or within a given id set. Both LoadAll overloads join emails with the
 * user's ItemNew status rows of type Email, load the rows into memory, group them by email id, and
 * fold each group into one header. A header counts as removed only when every status row for that
 * email is removed. The two expression properties override the base class's mappings from Email
 * and EmailHistory rows to headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Module
{
    public class EmailSyncHeaderService : 
        EntityHeaderService<Email, EmailHistory, EmailSyncHeader>, 
        IEmailSyncHeaderService
    {
        /// <summary>
        /// Source of the per-user ItemNew status rows that both LoadAll overloads join against
        /// emails.
        /// </summary>
        private readonly IItemNewDao m_itemNewDao;

        
        public EmailSyncHeaderService(
            IEmailDao emailDao,
            IEmailHistoryService emailHistoryService,
            IItemNewDao itemNewDao)
            : base(
                emailDao,
                emailHistoryService)
        {
            m_itemNewDao = itemNewDao;
        }

        [TransactionAttribute(ReadOnly = true)]
        public override IDictionary<Guid, EmailSyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime)
        {
            var itemSyncHeaderDictionary = new Dictionary<Guid, EmailSyncHeader>();
            // Only the join and the user and type filter run in the query; ToList materializes the
            // rows, so grouping and the lastSyncedDateTime filter run in memory over all of the
            // user's email rows. Example: status rows stamped 09:00 and 11:00 with
            // lastSyncedDateTime 10:00 pass, because the group maximum 11:00 is at least 10:00.
            var emails = (
                    from e in m_objectDao.GetQuery<Email>()
                    join i in m_itemNewDao.GetQuery<ItemNew>() on e.Id equals i.ItemId
                    where i.UserId == userId && i.ItemType == ItemType.Email
                    select new
                    {
                        // The header's IsRemoved is later derived from StatusIsRemoved across the
                        // group, not from the email's own flag.
                        e.Id,
                        e.MessageId,
                        EmailTimestamp = e.Timestamp,
                        EmailIsRemovd = e.IsRemoved,
                        StatusIsRemoved = i.IsRemoved,
                        StatusTimeStamp = i.Timestamp,
                    })
                .ToList()
                .GroupBy(ei => ei.Id)
                .Select(m => new
                {
                    Id = m.Key,
                    MessageId = m.Select(m1 => m1.MessageId).FirstOrDefault(),
                    TimeStamp = m.Max(m1 => m1.EmailTimestamp),
                    IsRemoved = m.All(m1 => m1.StatusIsRemoved), 
                    LatestTimeStamp = m.Max(m1 => m1.StatusTimeStamp)
                }).Where(ei => ei.LatestTimeStamp >= lastSyncedDateTime);

            foreach (var email in emails)
            {
                var itemSyncHeader = new EmailSyncHeader
                {
                    Id = email.Id,
                    MessageId = email.MessageId,
                    IsRemoved = email.IsRemoved,
                    LastUpdate = email.TimeStamp
                };

                // A removed email reports LatestTimeStamp, the newest status change, so the
                // removal time is what the client sees. A live email keeps the newest email
                // timestamp. Example: email 08:00 with status rows removed at 12:00 gives
                // LastUpdate 12:00.
                if (email.IsRemoved)
                {
                    itemSyncHeader.LastUpdate = email.LatestTimeStamp;
                }

                // Group keys are unique, so each id is written once.
                itemSyncHeaderDictionary[itemSyncHeader.Id] = itemSyncHeader;
            }

            return itemSyncHeaderDictionary;
        }

        [TransactionAttribute(ReadOnly = true)]
        public override IDictionary<Guid, EmailSyncHeader> LoadAll(Guid userId, IList<Guid> idList)
        {
            var itemSyncHeaderDictionary = new Dictionary<Guid, EmailSyncHeader>();
            // Same query as above, but the result is filtered by idList after grouping. Ids in
            // idList that are not the user's or have no status row do not appear in the result,
            // and an empty idList yields an empty dictionary.
            var emails = (
                    from e in m_objectDao.GetQuery<Email>()
                    join i in m_itemNewDao.GetQuery<ItemNew>() on e.Id equals i.ItemId
                    where i.UserId == userId && i.ItemType == ItemType.Email
                    select new
                    {
                        e.Id,
                        e.MessageId,
                        EmailTimestamp = e.Timestamp,
                        EmailIsRemovd = e.IsRemoved,
                        StatusIsRemoved = i.IsRemoved,
                        StatusTimeStamp = i.Timestamp,
                    })
                .ToList()
                .GroupBy(ei => ei.Id)
                .Select(m => new
                {
                    Id = m.Key,
                    MessageId = m.Select(m1 => m1.MessageId).FirstOrDefault(),
                    TimeStamp = m.Max(m1 => m1.EmailTimestamp),
                    IsRemoved = m.All(m1 => m1.StatusIsRemoved), 
                    LatestTimeStamp = m.Max(m1 => m1.StatusTimeStamp)
                }).Where(ei => idList.Contains(ei.Id));

            foreach (var email in emails)
            {
                var itemSyncHeader = new EmailSyncHeader
                {
                    Id = email.Id,
                    MessageId = email.MessageId,
                    IsRemoved = email.IsRemoved,
                    LastUpdate = email.TimeStamp
                };

                // Same rule as the time-based overload: a removed email's LastUpdate becomes the
                // newest status timestamp.
                if (email.IsRemoved)
                {
                    itemSyncHeader.LastUpdate = email.LatestTimeStamp;
                }

                itemSyncHeaderDictionary[itemSyncHeader.Id] = itemSyncHeader;
            }

            return itemSyncHeaderDictionary;
        }

        protected override Expression<Func<Email, EmailSyncHeader>> ObjectToSyncHeader
        {
            get 
            { 
                // A live email maps field for field, keeping its own IsRemoved flag and Timestamp.
                return e => new EmailSyncHeader
                    {
                        Id = e.Id,
                        MessageId = e.MessageId,
                        IsRemoved = e.IsRemoved,
                        LastUpdate = e.Timestamp,
                    };
            }
        }

        protected override Expression<Func<EmailHistory, EmailSyncHeader>> ObjectHistoryToSyncHeader
        {
            get 
            { 
                // History rows stand for deleted emails. Keying by OriginalId makes the header
                // match the email's id, and IsRemoved is always true.
                return e => new EmailSyncHeader
                    {
                        Id = e.OriginalId,
                        MessageId = e.MessageId,
                        IsRemoved = true,
                        LastUpdate = e.Timestamp,
                    };
            }
        }
    }
}
