/*
 * Builds, once per process, a fixed table that says how each SMS index field is stored: analyzed
 * or not analyzed, and string or date. The static constructor fills a list, then copies it into a
 * dictionary keyed by each entry's FieldName. Every instance returns that one shared map, so the
 * instance constructor holds no state. Callers that look up the map by key must use keys that
 * appear here, or the dictionary indexer throws KeyNotFoundException.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Index
{
    public class SMSIndexFieldService : IIndexFieldService
    {
        /// <summary>
        /// Shared by all instances; it is assigned only in the static constructor.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, IndexFieldInfo> Fields;

        public SMSIndexFieldService()
        {
            
        }

        /// <summary>
        /// The runtime runs this once, before the first use of the type, so the table is complete
        /// before any instance can return it.
        /// </summary>
        static SMSIndexFieldService()
        {
            var list = new List<IndexFieldInfo>();
            list.Add(new IndexFieldInfo(IndexField.ID, IndexType.NotAnalyzed, IndexFieldType.String));
            list.Add(new IndexFieldInfo(IndexField.NAME, IndexType.NotAnalyzed, IndexFieldType.String));
            list.Add(new IndexFieldInfo(IndexField.TITLE, IndexType.Analyzed, IndexFieldType.String));
            list.Add(new IndexFieldInfo(IndexField.CODE, IndexType.NotAnalyzed, IndexFieldType.String));
            list.Add(new IndexFieldInfo(IndexField.STATUS, IndexType.NotAnalyzed, IndexFieldType.String));
            list.Add(new IndexFieldInfo(IndexField.OWNERID, IndexType.NotAnalyzed, IndexFieldType.String));
            list.Add(new IndexFieldInfo(IndexField.ARCHIVED, IndexType.NotAnalyzed, IndexFieldType.DateTime));
            list.Add(new IndexFieldInfo(IndexField.LAST_MESSAGE_SUMMARY, IndexType.Analyzed, IndexFieldType.String));
            list.Add(new IndexFieldInfo(IndexField.CUSTOMER_NAME, IndexType.Analyzed, IndexFieldType.String));
            list.Add(new IndexFieldInfo(IndexField.CREATEBY, IndexType.Analyzed, IndexFieldType.String));
            list.Add(new IndexFieldInfo(IndexField.MODIFIEDBY, IndexType.Analyzed, IndexFieldType.String));
            list.Add(new IndexFieldInfo(IndexField.CREATEDON, IndexType.NotAnalyzed, IndexFieldType.DateTime));
            list.Add(new IndexFieldInfo(IndexField.MODIFIEDON, IndexType.NotAnalyzed, IndexFieldType.DateTime));
            // The trailing false argument is passed only for CONTENT and PERMISSION; all other
            // entries use the constructor without it.
            list.Add(new IndexFieldInfo(IndexField.CONTENT, IndexType.Analyzed, IndexFieldType.String, false));
            list.Add(new IndexFieldInfo(IndexField.PERMISSION, IndexType.Analyzed, IndexFieldType.String, false));
            list.Add(new IndexFieldInfo(IndexField.ENTITYBASE_BODY, IndexType.Analyzed, IndexFieldType.String));
            list.Add(new IndexFieldInfo(IndexField.REMARK, IndexType.NotAnalyzed, IndexFieldType.String));
            var dic = new Dictionary<string, IndexFieldInfo>();
            foreach (var field in list)
            {
                // Assigning through the indexer instead of calling Add means a repeated FieldName
                // does not throw; the later entry replaces the earlier one.
                dic[field.FieldName] = field;
            }

            Fields = dic;
        }

        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            // Returns the same shared dictionary on every call rather than a copy.
            return Fields;
        }
    }
}
