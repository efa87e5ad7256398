/*
 * Builds search-index documents for tickets in batches. LoadAll picks up to 100 tickets whose
 * index status matches the requested update method. It loads their contact links, company links
 * and replies in three bulk queries grouped by ticket, then turns each ticket into an IndexInfo
 * whose fields are looked up by key from the injected field service. Tickets with an empty
 * permission string are not indexed and go to UpdateIndexFields instead, and a failure on one
 * ticket is logged without stopping the batch. Two helpers flatten ticket and reply text into
 * line-separated strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Index
{
    public class TicketIndexService : IndexService<ITicketDao, TicketIndex, TicketIndexHistory>
    {
        private static readonly ILogger Logger;

        private readonly IPermissionDao _permissionDao;
        private readonly ITicketToContactDao _ticketToContactDao;
        private readonly ITicketToCompanyDao _ticketToCompanyDao;
        private readonly ITicketReplyDao _ticketReplyDao;
        private readonly IIndexFieldService _indexFieldService;

        static TicketIndexService()
        {
            // Inside a static constructor GetCurrentMethod returns that constructor, so
            // DeclaringType is this class; the null-conditional covers the nullable return.
            Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        }

        /// <summary>
        /// The ticket and index DAOs go to the base class; the rest are kept for LoadAll. The field
        /// service must supply every key LoadAll reads, or each ticket fails with
        /// KeyNotFoundException, which the catch logs.
        /// </summary>
        public TicketIndexService(ITicketDao ticketDao, IIndexDao indexDao, IIndexDao indexHistoryDao,
            IPermissionDao permissionDao
            , ITicketToContactDao ticketToContactDao, ITicketToCompanyDao ticketToCompanyDao,
            ITicketReplyDao ticketReplyDao, IIndexFieldService ticketIndexFieldService) : base(ticketDao, indexDao,
            indexHistoryDao)
        {
            _permissionDao = permissionDao;
            _ticketToContactDao = ticketToContactDao;
            _ticketToCompanyDao = ticketToCompanyDao;
            _ticketReplyDao = ticketReplyDao;
            _indexFieldService = ticketIndexFieldService;
        }

        protected override ResultType Type => ResultType.TicketId;

        public override IList<IndexInfo> LoadAll(Object.DBIndexUpdateMethod indexUpdate)
        {
            // Converts the update method to IndexStatus by member name, so both enums must share
            // the names being used.
            var indexStatus = EquatableUtils.ParseEnum<IndexStatus>(indexUpdate.ToString());
            // Take(100) with no ordering caps each batch at 100 tickets, in whatever order the
            // store returns them.
            var tickets = m_objectDao.GetQuery().Where(x => x.IndexStatus == indexStatus).Take(100).ToList();
            // This id list feeds the three link queries, so each is a single Contains query over
            // the whole batch rather than one query per ticket.
            var ticketIds = tickets.Select(x => x.Id).ToList();

            var contactQuery = _ticketToContactDao.GetQuery().Where(x => ticketIds.Contains(x.TicketId));
            // ToLookup runs the query immediately. Indexing a lookup with a ticket that has no
            // links yields an empty sequence rather than throwing, which the loops below rely on.
            var contactLookup = contactQuery.ToLookup(x => x.TicketId, x => x.ContactId);

            var companyQuery = _ticketToCompanyDao.GetQuery().Where(x => ticketIds.Contains(x.TicketId));
            var companyLookup = companyQuery.ToLookup(x => x.TicketId, x => x.CompanyId);

            var ticketReplyQuery = _ticketReplyDao.GetQuery().Where(x => ticketIds.Contains(x.TicketId));
            var ticketReplyLookup = ticketReplyQuery.ToLookup(x => x.TicketId);

            var indexFieldMap = _indexFieldService.GetIndexFieldInfos();

            var indexes = new List<IndexInfo>();

            foreach (var ticket in tickets)
            {
                try
                {
                    // The permission lookup gets the assignees' user ids with the owner's id
                    // appended.
                    var ids = ticket.Assignees.Select(x => x.User.Id).ToList();

                    ids.Add(ticket.OwnerId);

                    var permission = _permissionDao.GetPermission<Ticket>(ticket.Id, ids);

                    // An empty or whitespace permission means the ticket produces no document;
                    // UpdateIndexFields is called with its id instead.
                    if (!string.IsNullOrWhiteSpace(permission))
                    {
                        var assigneeIds = ticket.Assignees.Select(x => x.User.Id.ToString()).ToList();
                        // Materialized once because it is read twice: for the replies field and
                        // again inside s_GetSearch.
                        var replyList = ticketReplyLookup[ticket.Id].ToList();
                        var ticketReplies = s_GetTicketReplies(replyList);

                        var indexInfo = new IndexInfo();

                        var search = s_GetSearch(ticket, replyList);

                        indexInfo.Fields.Add(new IndexField(indexFieldMap["ids"], ticket.Id));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["ticketId"], ticket.TicketId));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["firstName"], ticket.FirstName));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["lastName"], ticket.LastName));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["company"], ticket.CompanyName));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["email"], ticket.EmailAddress));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["phone"], ticket.PhoneNumber));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["status"], ticket.Status));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["category"], ticket.Category));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["subject"], ticket.Subject));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["comment"], ticket.Comment));

                        // One assignee field per user, so a ticket with three assignees carries
                        // three assignee values and one with none carries no assignee field.
                        foreach (string assigneeId in assigneeIds)
                        {
                            indexInfo.Fields.Add(new IndexField(indexFieldMap["assignee"], assigneeId));
                        }

                        indexInfo.Fields.Add(new IndexField(indexFieldMap["isReplied"], ticket.IsReplied));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["ticketReplies"], ticketReplies));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["createdBy"], IndexUtils.GetUserName(ticket.CreatedBy)));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["modifiedBy"], IndexUtils.GetUserName(ticket.ModifiedBy)));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["createdOn"], ticket.CreatedOn));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["modifiedOn"], ticket.ModifiedOn));

                        // Each linked contact, then each company, gets its own line built from
                        // Res.RelationObjectIdFormat with the entity type and id.
                        var tactSb = new StringBuilder();

                        foreach (var contactId in contactLookup[ticket.Id])
                        {
                            tactSb.AppendLine(string.Format(Res.RelationObjectIdFormat, EntityType.Contact, contactId));
                        }

                        foreach (var companyId in companyLookup[ticket.Id])
                        {
                            tactSb.AppendLine(string.Format(Res.RelationObjectIdFormat, EntityType.Company, companyId));
                        }

                        indexInfo.Fields.Add(new IndexField(indexFieldMap["tacts"], tactSb));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["perms"], permission));
                        indexInfo.Fields.Add(new IndexField(indexFieldMap["search"], search));

                        indexes.Add(indexInfo);
                    }
                    else
                    {
                        UpdateIndexFields(ticket.Id);
                    }
                }
                catch (Exception ex)
                {
                    // The failing ticket is left out of the returned list, and the loop goes on to
                    // the next one.
                    Logger.LogError(ex, Res.UnableToGenerateIndex);
                }
            }

            // May hold fewer entries than tickets fetched, since skipped and failed tickets are
            // absent.
            return indexes;
        }

        /// <summary>
        /// Puts each value on its own line; a null string adds just the line break. Both dates use
        /// the invariant culture, so this text does not change with the server's culture.
        /// </summary>
        private string s_GetSearch(Ticket ticket, IEnumerable<TicketReply> ticketReplies)
        {
            var sb = new StringBuilder();

            sb.AppendLine(ticket.TicketId.ToString());
            sb.AppendLine(ticket.FirstName);
            sb.AppendLine(ticket.LastName);
            sb.AppendLine(ticket.CompanyName);
            sb.AppendLine(ticket.EmailAddress);
            sb.AppendLine(ticket.PhoneNumber);
            sb.AppendLine(ticket.Status.ToString());
            sb.AppendLine(ticket.Category.ToString());
            sb.AppendLine(ticket.Subject);
            sb.AppendLine(ticket.Comment);

            // Assignees are added by name here, while the assignee fields carry their ids.
            foreach (var ticketAssignee in ticket.Assignees)
            {
                sb.AppendLine(ticketAssignee.User.Name);
            }

            // The same reply text that fills the ticketReplies field is repeated here, so replies
            // are also matched through the full-text field.
            var ticketReply = s_GetTicketReplies(ticketReplies);

            sb.AppendLine(ticketReply);
            sb.AppendLine(ticket.CreatedOn.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.AppendLine(ticket.ModifiedOn.ToString(System.Globalization.CultureInfo.InvariantCulture));

            return sb.ToString();
        }

        /// <summary>
        /// Writes three lines per reply: the time of Date, the poster and the message. No replies
        /// gives an empty string. ToShortTimeString follows the current culture and drops the date,
        /// so 14:05 may appear as "14:05" or "2:05 PM".
        /// </summary>
        private string s_GetTicketReplies(IEnumerable<TicketReply> ticketReplies)
        {
            var sb = new StringBuilder();

            foreach (var ticketReply in ticketReplies)
            {
                sb.AppendLine(ticketReply.Date.ToShortTimeString());
                sb.AppendLine(ticketReply.PostBy);
                sb.AppendLine(ticketReply.Message);
            }

            return sb.ToString();
        }
    }
}
