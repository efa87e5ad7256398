/*
 * Builds search index documents for calendar items. LoadAll opens one database access for the
 * whole run and fetches the calendar rows matching the update method. For each row that has a
 * non-empty permission, it gathers relations, participant text, and text read from the comment and
 * attachment files. It then adds fields by name using the injected field definitions. Rows without
 * a permission are passed to UpdateIndexFields instead. Failures on a single row are logged and
 * skipped, and Sleep runs after every row. File text is located by resolving a depot id to the
 * depot's primary path through the depot service, then joining a stored relative path to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Depot;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.ServerCluster.Object;
using static PELDEBEX.ServerCluster.Search.FieldNames;

namespace PELDEBEX.ServerCluster.Index
{
    public class CalendarIndexService : IndexService
    {
        static readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);
        readonly IDepotService _depotService;
        readonly IPermissionDao _permissionDao;
        private readonly IIndexFieldService _calendarIndexFieldService;
        public CalendarIndexService(IDepotService depotService, IPermissionDao permissionDao, IIndexFieldService calendarIndexFieldService)
        {
            _depotService = depotService;
            _permissionDao = permissionDao;
            _calendarIndexFieldService = calendarIndexFieldService;
        }
        protected override ResultType Type => ResultType.EVENT;

        public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            // This access stays open for the whole loop. UpdateIndexFields opens its own separate
            // access while this one is still open.
            using (var access = Access.NewAccess(ClusterOps.Options))
            {
                var indexInfos = new List<IndexInfo>();

                var calendarsIndice = CalendarOps.GetCalendarsForIndex(access, indexUpdate);
                var fieldInfos = _calendarIndexFieldService.GetIndexFieldInfos();

                foreach (var calendarIndex in calendarsIndice)
                {
                    try
                    {
                        var indexInfo = new IndexInfo();
                        // Permission is looked up by item type, item id and owner. A null or empty
                        // result means the row gets no document.
                        var result = _permissionDao.GetPermission(ItemType.Calendar, calendarIndex.Id, calendarIndex.OwnerId);
                        if (!string.IsNullOrEmpty(result))
                        {
                            var figures = IndexUtils.GetRelations(ItemType.Calendar, calendarIndex.Id);
                            // A null participant list makes the foreach throw; the catch below
                            // logs that and skips the row.
                            var participantText = CalculateParticipants(calendarIndex.Participants);
                            // Only the comment and attachment files are read here.
                            // CalendarVisiableAreaText reads the same two files again on its own
                            // to build SearchText.
                            var mhtContentText = GetMhtContent(calendarIndex);
                            var mhtAttachmentText = CalculateAttachmentText(calendarIndex);
                            var visibleAreaText = CalendarVisiableAreaText(calendarIndex);

                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Id], calendarIndex.Id));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.CalendarType], calendarIndex.CalendarType));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Subject], calendarIndex.Subject));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Location], calendarIndex.Location));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.AllDay], calendarIndex.AllDay));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.StartTime], calendarIndex.StartTime));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.EndTime], calendarIndex.EndTime));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.CreatedOn], calendarIndex.CreatedOn));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.ModifiedOn], calendarIndex.ModifiedOn));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Participants], participantText));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Organizer], calendarIndex.Organizer));
                            // MeetingStatus holds the meeting status and Categories holds the
                            // attachment text; searches on these field names match those values.
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.MeetingStatus], calendarIndex.MeetingStatus));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Categories], mhtAttachmentText));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Comment], mhtContentText));
                            // The owner id is stored in qualified form, so searches on OwnerId
                            // must use the same qualified form.
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.OwnerId], IndexUtils.QualifyUserId(calendarIndex.OwnerId)));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.VisualLabelId], calendarIndex.VisualLabelId));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Figures], figures));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Permission], result));
                            // SearchText combines the subject, the attachment text and the comment
                            // text, in that order.
                            indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.SearchText], visibleAreaText));

                            indexInfos.Add(indexInfo);
                        }
                        else
                        {
                            // Rows that yield no permission are handed to UpdateIndexFields, which
                            // updates them through CalendarOps on a fresh access.
                            UpdateIndexFields(calendarIndex.Id);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and the loop continues with the next row, so one
                        // bad row does not stop the run.
                        _logger.LogError(ex, "Load calendar fail for index");
                    }

                    // Sleep runs after every row, whether the row succeeded, failed or had no
                    // permission.
                    Sleep();
                }

                return indexInfos;
            }
        }

        /// <summary>
        /// Writes one line per participant in the form "email;name;status". A null Email or Name
        /// appends nothing, which leaves an adjacent pair of semicolons. An empty sequence yields
        /// an empty string.
        /// </summary>
        private string CalculateParticipants(IEnumerable<Participant> participants)
        {
            var sb = new StringBuilder();
            foreach (var item in participants)
            {
                sb.Append(item.Email);
                sb.Append(";");
                sb.Append(item.Name);
                sb.Append(";");
                sb.AppendLine(item.Status.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Uses its own access, which is disposed once the id list is returned.
        /// </summary>
        protected override IList<Guid> GetAllRequireIndexIds()
        {
            using (var access = Access.NewAccess(ClusterOps.Options))
                return CalendarOps.GetAllRequireIndexCalendarIds(access);
        }

        /// <summary>
        /// Returns null when the depot id is empty or the file does not exist. Leading backslashes
        /// are trimmed because Path.Combine returns a rooted second path unchanged and drops the
        /// depot path. If the depot is not found, its path is empty and only the relative path
        /// remains. A null CommentPath makes TrimStart throw.
        /// </summary>
        private string GetMhtContent(CalendarIndex ci)
        {
            Guid mhtDepotId = ci.CommentDepotId;
            if (mhtDepotId != Guid.Empty)
            {
                var primaryPath = Path.Combine(GetDepotPrimaryPath(mhtDepotId), ci.CommentPath.TrimStart('\\'));
                if (File.Exists(primaryPath))
                {
                    return MhtUtils.GetTextBodyFromMhtFile(primaryPath);
                }
            }
            return null;
        }

        /// <summary>
        /// AttachmentText is appended with Append, not AppendLine, because it already ends with a
        /// line terminator when a file was read. A null result appends nothing. The comment body is
        /// added only when it is non-empty.
        /// </summary>
        private string CalendarVisiableAreaText(CalendarIndex ind)
        {
            var sb = new StringBuilder();
            sb.AppendLine(ind.Subject);
            sb.Append(CalculateAttachmentText(ind));
            var mhtContentText = GetMhtContent(ind);
            if (!string.IsNullOrEmpty(mhtContentText))
                sb.AppendLine(mhtContentText);
            return sb.ToString();
        }

        /// <summary>
        /// Returns three distinct results: null when the depot id is empty; an empty string when
        /// the depot is set but the path is blank; otherwise the file text plus a line terminator,
        /// or an empty string if the file is missing. The depot lookup runs before the blank-path
        /// check.
        /// </summary>
        private string CalculateAttachmentText(CalendarIndex ita)
        {
            var sb = new StringBuilder();
            Guid binaryFileDepotId = ita.BinaryFileDepotId;
            if (binaryFileDepotId != Guid.Empty)
            {
                var depotPrimaryPath = GetDepotPrimaryPath(binaryFileDepotId);
                // A blank path returns an empty string before Path.Combine is reached, so
                // TrimStart never runs on null here.
                if (string.IsNullOrWhiteSpace(ita.BinaryFilePath))
                    return string.Empty;

                var primaryPath = Path.Combine(depotPrimaryPath, ita.BinaryFilePath.TrimStart('\\'));
                if (File.Exists(primaryPath))
                {
                    sb.AppendLine(MhtUtils.GetTextBodyFromMhtFile(primaryPath));
                }

                return sb.ToString();
            }
            return null;
        }

        /// <summary>
        /// Opens a separate access just for this update and disposes it afterwards.
        /// </summary>
        public override void UpdateIndexFields(Guid entityId)
        {
            using (var access = Access.NewAccess(ClusterOps.Options))
            {
                CalendarOps.UpdateIndexField(access, entityId);
            }
        }

        /// <summary>
        /// Scans the full depot list on every call and returns the first matching depot's primary
        /// path. If no depot matches, it logs at debug level and returns an empty string rather
        /// than null, so Path.Combine in the callers still succeeds.
        /// </summary>
        private string GetDepotPrimaryPath(Guid id)
        {
            var depots = _depotService.ListDepots();
            foreach (var depot in depots)
            {
                if (depot.Id == id)
                {
                    return depot.PrimaryPath;
                }
            }
            _logger.LogDebug("Can't find depot. Depot id '{Id}'", id);
            return string.Empty;
        }
    }
}
