/*
 * Builds search-index documents for roster members that are waiting in a given index state.
 * LoadAll reads a batch from the member DAO and checks each member's roster permission. It turns
 * each permitted member into an IndexInfo whose field definitions come from the injected field
 * table, and hands members without a permission to UpdateIndexFields instead. Two helpers flatten
 * a member into text: one writes names, comments and address parts line by line, and the other
 * writes a roster marker. Failures are caught per member, so a bad record is logged and skipped
 * while the rest of the batch proceeds.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Index
{
    public class RosterMemberIndexService : IndexService<IRosterMemberDao, RosterMemberIndex, RosterMemberIndexHistory>
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);
        private readonly IPermissionDao m_PermissionDao;
        private readonly IIndexFieldService m_RosterMemberIndexFieldService;

        public RosterMemberIndexService(IRosterMemberDao rosterMemberDao, IIndexDao indexDao, IIndexDao indexHistoryDao, IPermissionDao permissionDao, IIndexFieldService rosterMemberIndexFieldService) :
            base(rosterMemberDao, indexDao, indexHistoryDao)
        {
            m_PermissionDao = permissionDao;
            m_RosterMemberIndexFieldService = rosterMemberIndexFieldService;
        }

        protected override ResultType Type { get => ResultType.RosterMember; }

        public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            // Converts by member name, so this relies on IndexStatus having a member spelled the
            // same as each DBIndexUpdateMethod value passed in.
            IndexStatus indexStatus = EquatableUtils.ParseEnum<IndexStatus>(indexUpdate.ToString(), false);
            var newQuery = from entity in m_objectDao.GetQuery() where entity.IndexStatus == indexStatus select entity;
            // Loads at most 100 matching members per call, and ToList makes the query run once,
            // here.
            var es = newQuery.Take(100).ToList();
            List<IndexInfo> indexInfos = new List<IndexInfo>();
            // Fields are fetched from this table by name below. A name absent from the table
            // throws KeyNotFoundException, which the per-member catch logs, so every member in the
            // batch would be skipped.
            var indexFieldInfos = m_RosterMemberIndexFieldService.GetIndexFieldInfos();
            foreach (var e in es)
            {
                try
                {
                    // The permission checked is the one on the member's roster for the member's
                    // owner. A null, empty or whitespace-only result counts as no permission.
                    var rosterPermission = m_PermissionDao.GetPermission<Roster>(e.RosterId, e.OwnerId);
                    if (!string.IsNullOrWhiteSpace(rosterPermission))
                    {
                        IndexInfo indexInfo = new IndexInfo();

                        // This one holds the labels and is stored in POST_ADDRESS_LABEL, while the
                        // next holds the address text and goes to POST_ADDRESS.
                        string rosterMemberArtAddressLabel = string.Join(Environment.NewLine, e.PostAddresses.Select(x => x.Label));
                        // Uses the same addresses in the same order as the labels above, so line n
                        // of each text belongs to the same address. An empty address list gives
                        // empty strings.
                        string rosterMemberArtAddress = string.Join(Environment.NewLine, e.PostAddresses.Select(x => x.ToString()));

                        string relations = GetRosterMemberRelations(e);
                        string allText = GetAllText(e);
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.ID], e.Id));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.TITLE], e.Title));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.FIRST_NAME], e.FirstName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.MIDDLE_NAME], e.MiddleName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.LAST_NAME], e.LastName));
                        // A lowercased copy for case-insensitive matching: "McDonald" becomes
                        // "mcdonald". A null last name stays null through the ?. operator, and
                        // ToLower follows the current culture.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.LAST_NAME_IIVE_INSENSITVE], e.LastName?.ToLower()));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.COMPANY_NAME], e.CompanyName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.COMPANY_NAME_IIVE_INSENSITVE], e.CompanyName?.ToLower()));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.FULL_NAME], e.FullName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.POST_ADDRESS], rosterMemberArtAddress));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.POST_ADDRESS_LABEL], rosterMemberArtAddressLabel));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.COMMENTS], e.Comments?.Trim()));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.ENTITY_ID], e.EntityId));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.ROSTER_ID], e.RosterId));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.ENTITY_TYPE], e.EntityType.ToString()));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["p_PostAddressLabel"], allText));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["p_PostAddress"], rosterPermission));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["p_Relations"], relations));
                        // The record is added only after every field succeeded, so an exception
                        // partway through leaves no partial record in the result.
                        indexInfos.Add(indexInfo);
                    }
                    else
                    {
                        // A member without a permission is not indexed; its id goes to
                        // UpdateIndexFields instead.
                        this.UpdateIndexFields(e.Id);
                    }
                }
                catch (Exception ex)
                {
                    // Logging here instead of rethrowing lets the loop continue with the next
                    // member.
                    Logger.LogError(ex, "LoadAll Error:");
                }
            }
            return indexInfos;
        }

        /// <summary>
        /// Writes one line per value: first Title, FirstName, MiddleName, LastName, CompanyName and
        /// Comments, then nine lines per address from Label to Zip. AppendLine with a null value
        /// still writes the line break, so every value keeps its position. A member with two
        /// addresses yields 6 + 2 × 9 = 24 lines.
        /// </summary>
        private string GetRosterMemberRelations(RosterMember roster)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(roster.Title);
            builder.AppendLine(roster.FirstName);
            builder.AppendLine(roster.MiddleName);
            builder.AppendLine(roster.LastName);
            builder.AppendLine(roster.CompanyName);
            builder.AppendLine(roster.Comments);
            var postAddresses = roster.PostAddresses;
            // A null or empty address list leaves only the six member lines.
            if (postAddresses != null && postAddresses.Count > 0)
            {
                foreach (var address in postAddresses)
                {
                    // Each address part is written on its own line.
                    builder.AppendLine(address.Label);
                    builder.AppendLine(address.Country);
                    builder.AppendLine(address.Region);
                    builder.AppendLine(address.City);
                    builder.AppendLine(address.Street1);
                    builder.AppendLine(address.Street2);
                    builder.AppendLine(address.Street3);
                    builder.AppendLine(address.Street4);
                    builder.AppendLine(address.Zip);
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// Produces "M:" followed by the roster id and a line break, so all members of one roster
        /// get the same text.
        /// </summary>
        private string GetAllText(RosterMember roster)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine($"M:{roster.RosterId}");
            return builder.ToString();
        }
    }
}
