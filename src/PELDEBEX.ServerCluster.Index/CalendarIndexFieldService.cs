/*
 * Builds one fixed table of calendar index field definitions in a static constructor and returns
 * that same read-only dictionary to every caller. The table is keyed by field name, and each entry
 * records whether the field is analyzed, its value type, and a boolean flag. CalendarIndexService
 * looks up every field it writes by name in this table, so a name missing here makes that lookup
 * throw and the calendar item is skipped. Entry order has no effect on lookups.
 */
using System.Collections.Generic;
using static PELDEBEX.ServerCluster.Search.FieldNames;

namespace PELDEBEX.ServerCluster.Index
{
    public class CalendarIndexFieldService : IIndexFieldService
    {
        /// <summary>
        /// Shared by all instances. It is assigned once after the table is complete and is never
        /// modified afterwards.
        /// </summary>
        static readonly IReadOnlyDictionary<string, IndexFieldInfo> _cache;

        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            return _cache;
        }

        /// <summary>
        /// Runs once, before first use. Dictionary.Add throws on a duplicate FieldName, which would
        /// make type initialization fail for every later use of this class.
        /// </summary>
        static CalendarIndexFieldService()
        {
            var cache = new Dictionary<string, IndexFieldInfo>();

            var id = new IndexFieldInfo(IndexFields.Id, IndexType.NotAnalyzed, IndexFieldType.String, true);
            cache.Add(id.FieldName, id);

            var calendarType = new IndexFieldInfo(IndexFields.CalendarType, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(calendarType.FieldName, calendarType);

            var subject = new IndexFieldInfo(IndexFields.Subject, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(subject.FieldName, subject);

            var location = new IndexFieldInfo(IndexFields.Location, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(location.FieldName, location);

            // AllDay is a NotAnalyzed String, so it is matched only as a whole term and is not
            // typed as a boolean.
            var allDay = new IndexFieldInfo(IndexFields.AllDay, IndexType.NotAnalyzed, IndexFieldType.String, true);
            cache.Add(allDay.FieldName, allDay);

            // StartTime, EndTime, CreatedOn and ModifiedOn are the DateTime-typed fields in this
            // table.
            var startTime = new IndexFieldInfo(IndexFields.StartTime, IndexType.NotAnalyzed, IndexFieldType.DateTime, true);
            cache.Add(startTime.FieldName, startTime);

            var endTime = new IndexFieldInfo(IndexFields.EndTime, IndexType.NotAnalyzed, IndexFieldType.DateTime, true);
            cache.Add(endTime.FieldName, endTime);

            var createdOn = new IndexFieldInfo(IndexFields.CreatedOn, IndexType.NotAnalyzed, IndexFieldType.DateTime, true);
            cache.Add(createdOn.FieldName, createdOn);

            var modifiedOn = new IndexFieldInfo(IndexFields.ModifiedOn, IndexType.NotAnalyzed, IndexFieldType.DateTime, true);
            cache.Add(modifiedOn.FieldName, modifiedOn);

            var participants = new IndexFieldInfo(IndexFields.Participants, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(participants.FieldName, participants);

            var organizer = new IndexFieldInfo(IndexFields.Organizer, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(organizer.FieldName, organizer);

            var meetingStatus = new IndexFieldInfo(IndexFields.MeetingStatus, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(meetingStatus.FieldName, meetingStatus);

            // Categories is analyzed text. CalendarIndexService fills it with attachment text, so
            // its content is tokenized.
            var categories = new IndexFieldInfo(IndexFields.Categories, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(categories.FieldName, categories);

            // Comment is also analyzed. It receives the text body read from the item's comment
            // file, or null when that file is absent.
            var comment = new IndexFieldInfo(IndexFields.Comment, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(comment.FieldName, comment);

            // OwnerId is analyzed even though it holds an identifier. The stored value is the
            // qualified user id produced by IndexUtils.
            var ownerId = new IndexFieldInfo(IndexFields.OwnerId, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(ownerId.FieldName, ownerId);

            var visualLabelId = new IndexFieldInfo(IndexFields.VisualLabelId, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(visualLabelId.FieldName, visualLabelId);

            // Figures and Permission are the only entries here with false in the last argument;
            // every other entry passes true.
            var figures = new IndexFieldInfo(IndexFields.Figures, IndexType.Analyzed, IndexFieldType.String, false);
            cache.Add(figures.FieldName, figures);

            var permission = new IndexFieldInfo(IndexFields.Permission, IndexType.Analyzed, IndexFieldType.String, false);
            cache.Add(permission.FieldName, permission);

            // SearchText is added last. Order does not matter, since callers look entries up by
            // name.
            var searchText = new IndexFieldInfo(IndexFields.SearchText, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(searchText.FieldName, searchText);
            // The table is published only after every entry has been added.
            _cache = cache;
        }

    }
}
