/*
 * Builds search-index documents for gatherings. LoadAll reads a batch of gatherings whose stored
 * index status matches the requested update method and checks each one's permission. Each
 * permitted gathering becomes an IndexInfo holding identity, descriptive, owner, attendee-total
 * and free-text fields. Field metadata comes from the injected field service, looked up by
 * constant names, including the nested AppConstants keys for the attendee totals. Gatherings with
 * no permission string go to UpdateIndexFields instead of being indexed. An exception on one
 * gathering is logged, and the rest of the batch still proceeds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.ServerCluster.Index
{
    public class GatheringIndexService : IndexService<IGatheringDao, GatheringIndex, GatheringIndexHistory>
    {
        /// <summary>
        /// Shared by every instance; its category is the type that declares this static
        /// initializer, found through reflection.
        /// </summary>
        static readonly ILogger m_logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Supplies the permission string that decides whether a gathering is indexed or passed to
        /// UpdateIndexFields.
        /// </summary>
        readonly IPermissionDao m_permissionDao;
        /// <summary>
        /// Provides the field metadata looked up by key for each IndexField built in LoadAll.
        /// </summary>
        readonly IIndexFieldService m_gatheringIndexFieldService;

        public GatheringIndexService(IGatheringDao gatheringDao, IIndexDao indexDao, IIndexDao indexHistoryDao, IPermissionDao permissionDao, IIndexFieldService gatheringIndexFieldService)
            : base(gatheringDao, indexDao, indexHistoryDao)
        {
            m_permissionDao = permissionDao;
            m_gatheringIndexFieldService = gatheringIndexFieldService;
        }

        /// <summary>
        /// Reports gatherings as the result type this service handles.
        /// </summary>
        protected override ResultType Type => ResultType.Gathering;
        public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            // The update method is mapped to an index status by its enum member name, so both
            // enums need a member with the same name for the parse to succeed.
            var status = EquatableUtils.ParseEnum<IndexStatus>(indexUpdate.ToString());

            var query = m_objectDao.GetQuery();
            // Only gatherings whose status matches are read, capped at 100 per call; there is no
            // ordering, so the store picks which 100 come back and a larger backlog needs further
            // calls.
            var gatherings = query
                   .Where(x => (int)x.IndexStatus == (int)status)
                       .Take(100)
                .ToList();

            // Fetched once per batch rather than once per gathering.
            var IndexFieldInfos = m_gatheringIndexFieldService.GetIndexFieldInfos();

            var listInfos = new List<IndexInfo>();
            foreach (var gathering in gatherings)
            {
                // Each gathering has its own try block, so a failure drops only that gathering
                // from the result.
                try
                {
                    var permission = m_permissionDao.GetPermission<Gathering>(gathering.Id, gathering.OwnerId);
                    // A null, empty or whitespace permission means the gathering is not indexed;
                    // it goes to UpdateIndexFields in the else branch.
                    if (!string.IsNullOrWhiteSpace(permission))
                    {
                        var info = new IndexInfo();
                        var txt = getText(gathering);
                        info.Fields.Add(new IndexField(IndexFieldInfos[Constants.ENTITYID], gathering.Id));
                        info.Fields.Add(new IndexField(IndexFieldInfos[Constants.FIELD_NAME], gathering.Name));
                        // Lowercased copy of the name for sorting; ToLower uses the current
                        // culture, and a null name stays null.
                        info.Fields.Add(new IndexField(IndexFieldInfos[Constants.NAME_SORTABLE], gathering.Name?.ToLower()));
                        info.Fields.Add(new IndexField(IndexFieldInfos[Constants.FIELD_DATE], gathering.Date));
                        info.Fields.Add(new IndexField(IndexFieldInfos[Constants.FIELD_VENUE], gathering.Venue));
                        info.Fields.Add(new IndexField(IndexFieldInfos[Constants.FIELD_CREATEDON], gathering.CreatedOn));
                        // The owner id is stored in the form produced by IndexUtils.QualifyUserId
                        // rather than raw.
                        info.Fields.Add(new IndexField(IndexFieldInfos[Constants.FIELD_OWNER], IndexUtils.QualifyUserId(gathering.OwnerId)));
                        // Attendees are split by their RSVP flag: with three attendees of whom two
                        // replied, this field and the next hold 2 and 1, and the two always add up
                        // to the attendee count.
                        info.Fields.Add(new IndexField(IndexFieldInfos[AppConstants.AttendeesRSVPReceived], gathering.Attendees.Count(x => x.RSVPReceived)));
                        info.Fields.Add(new IndexField(IndexFieldInfos[AppConstants.AttendeesNoRSVPReceived], gathering.Attendees.Count(x => !x.RSVPReceived)));
                        // Head counts are totals over all attendees, e.g. attendees with 2 and 3
                        // adults invited give 5.
                        info.Fields.Add(new IndexField(IndexFieldInfos[AppConstants.AdultsInvited], gathering.Attendees.Sum(x => x.AdultsInvited)));
                        info.Fields.Add(new IndexField(IndexFieldInfos[AppConstants.AdultsConfirmed], gathering.Attendees.Sum(x => x.AdultsConfirmed)));
                        info.Fields.Add(new IndexField(IndexFieldInfos[AppConstants.AdultsAttended], gathering.Attendees.Sum(x => x.AdultsAttended)));
                        info.Fields.Add(new IndexField(IndexFieldInfos[AppConstants.ChildrenInvited], gathering.Attendees.Sum(x => x.ChildrenInvited)));
                        info.Fields.Add(new IndexField(IndexFieldInfos[AppConstants.ChildrenConfirmed], gathering.Attendees.Sum(x => x.ChildrenConfirmed)));
                        info.Fields.Add(new IndexField(IndexFieldInfos[AppConstants.ChildrenAttended], gathering.Attendees.Sum(x => x.ChildrenAttended)));
                        // Money totals are summed first and then converted to double, so pledges
                        // of 10.5 and 4.5 are stored as 15.0.
                        info.Fields.Add(new IndexField(IndexFieldInfos[AppConstants.PledgedAmount], (double)gathering.Attendees.Sum(x => x.PledgedAmount)));
                        info.Fields.Add(new IndexField(IndexFieldInfos[AppConstants.PaidAmount], (double)gathering.Attendees.Sum(x => x.PaidAmount)));
                        // The permission string is stored in the document alongside the data
                        // fields.
                        info.Fields.Add(new IndexField(IndexFieldInfos[Constants.FIELD_PERMISSION], permission));
                        // Free-text field built by getText from name, date, venue and creation
                        // time.
                        info.Fields.Add(new IndexField(IndexFieldInfos[Constants.FIELD_TEXT], txt));



                        listInfos.Add(info);
                    }
                    else
                    {
                        // For an unpermitted gathering no document is produced, and
                        // UpdateIndexFields is called with its id.
                        UpdateIndexFields(gathering.Id);
                    }
                }
                catch (Exception e)
                {
                    // The failing gathering is skipped and the loop moves on to the next one.
                    m_logger.LogError(e, "Update gathering index failed");
                }
            }

            // Empty when no gathering matched the status or none had a permission.
            return listInfos;
        }

        /// <summary>
        /// Writes one line each for name, date, venue and created-on, in that order. Dates use the
        /// invariant culture, so the text does not change with the server locale. A null name or
        /// venue adds only an empty line.
        /// </summary>
        string getText(Gathering c)
        {
            var txt = new StringBuilder();

            txt.AppendLine(c.Name);
            txt.AppendLine(c.Date.ToString(CultureInfo.InvariantCulture));
            txt.AppendLine(c.Venue);
            txt.AppendLine(c.CreatedOn.ToString(CultureInfo.InvariantCulture));

            return txt.ToString();
        }
        /// <summary>
        /// Keys for the attendee total fields; LoadAll uses each value to look up the field
        /// metadata for that total.
        /// </summary>
        public static class AppConstants
        {
            public const string AttendeesRSVPReceived = "AttendeesRSVPReceived";
            public const string AttendeesNoRSVPReceived = "AttendeesNoRSVPReceived";
            public const string AdultsInvited = "AdultsInvited";
            public const string AdultsConfirmed = "AdultsConfirmed";
            public const string AdultsAttended = "AdultsAttended";
            public const string ChildrenInvited = "ChildrenInvited";
            public const string ChildrenConfirmed = "ChildrenConfirmed";
            public const string ChildrenAttended = "ChildrenAttended";
            public const string PledgedAmount = "PledgedAmount";
            public const string PaidAmount = "PaidAmount";
        }
    }
}
