/*
 * Builds one fixed table of bulk email index field definitions in a static constructor and returns
 * that same read-only dictionary to every caller. The table is keyed by field name. Each entry
 * records whether the field is analyzed, its value type, and a boolean flag. Callers look fields
 * up by name while building documents. A name missing from this table makes the dictionary indexer
 * throw KeyNotFoundException, so any field a caller uses must be added here first.
 */
using System.Collections.Generic;
using static PELDEBEX.ServerCluster.Search.FieldNames;

namespace PELDEBEX.ServerCluster.Index
{
    public class BulkEmailIndexFieldService : IIndexFieldService
    {
        /// <summary>
        /// Shared by all instances. It is set once by the static constructor and never replaced, so
        /// GetIndexFieldInfos hands out the same object each time.
        /// </summary>
        static readonly IReadOnlyDictionary<string, IndexFieldInfo> _cache;

        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            return _cache;
        }

        /// <summary>
        /// Runs once, before the type is first used. Dictionary.Add throws on a duplicate key, so
        /// two entries with the same FieldName would make type initialization fail, and every later
        /// use of this class would fail with it.
        /// </summary>
        static BulkEmailIndexFieldService()
        {
            var cache = new Dictionary<string, IndexFieldInfo>();

            var id = new IndexFieldInfo(IndexFields.Id, IndexType.NotAnalyzed, IndexFieldType.String, true);
            cache.Add(id.FieldName, id);

            var subject = new IndexFieldInfo(IndexFields.BulkEmailLabel, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(subject.FieldName, subject);

            // NotAnalyzed keeps the whole value as one term. BulkEmailIndexService stores the
            // lowercased label here.
            var subjectSort = new IndexFieldInfo(IndexFields.SubjectSort, IndexType.NotAnalyzed, IndexFieldType.String, false);
            cache.Add(subjectSort.FieldName, subjectSort);

            var bulkEmailEntityType = new IndexFieldInfo(IndexFields.BulkEmailEntityType, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(bulkEmailEntityType.FieldName, bulkEmailEntityType);

            var bulkEmailEntityId = new IndexFieldInfo(IndexFields.BulkEmailEntityId, IndexType.NotAnalyzed, IndexFieldType.String, true);
            cache.Add(bulkEmailEntityId.FieldName, bulkEmailEntityId);

            var entityType = new IndexFieldInfo(IndexFields.EntityType, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(entityType.FieldName, entityType);

            var entityId = new IndexFieldInfo(IndexFields.EntityId, IndexType.NotAnalyzed, IndexFieldType.String, true);
            cache.Add(entityId.FieldName, entityId);

            var isSendOut = new IndexFieldInfo(IndexFields.IsSendOut, IndexType.NotAnalyzed, IndexFieldType.String, true);
            cache.Add(isSendOut.FieldName, isSendOut);

            var isRead = new IndexFieldInfo(IndexFields.IsRead, IndexType.NotAnalyzed, IndexFieldType.String, true);
            cache.Add(isRead.FieldName, isRead);

            var isReply = new IndexFieldInfo(IndexFields.IsReply, IndexType.NotAnalyzed, IndexFieldType.String, true);
            cache.Add(isReply.FieldName, isReply);

            // Timestamp is the only DateTime-typed field in this table; every other field is typed
            // as String.
            var time = new IndexFieldInfo(IndexFields.Timestamp, IndexType.NotAnalyzed, IndexFieldType.DateTime, true);
            cache.Add(time.FieldName, time);

            var emailId = new IndexFieldInfo(IndexFields.EmailId, IndexType.NotAnalyzed, IndexFieldType.String, true);
            cache.Add(emailId.FieldName, emailId);

            var searchText = new IndexFieldInfo(IndexFields.SearchText, IndexType.Analyzed, IndexFieldType.String, true);
            cache.Add(searchText.FieldName, searchText);

            // Figures and Permission are analyzed but, like SubjectSort, carry false in the last
            // argument.
            var figures = new IndexFieldInfo(IndexFields.Figures, IndexType.Analyzed, IndexFieldType.String, false);
            cache.Add(figures.FieldName, figures);

            var permission = new IndexFieldInfo(IndexFields.Permission, IndexType.Analyzed, IndexFieldType.String, false);
            cache.Add(permission.FieldName, permission);

            // The field is assigned only after every entry has been added, so no reader can see a
            // partly built table.
            _cache = cache;
        }

    }
}
