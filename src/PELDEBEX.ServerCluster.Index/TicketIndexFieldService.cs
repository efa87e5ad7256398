/*
 * Describes the ticket index fields, giving each a stored name, whether its text is analyzed and a
 * value type, and hands them out keyed by a short lookup name. The map is built once in the static
 * constructor. Every call returns that same instance, so callers look fields up by key without
 * rebuilding anything.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    public class TicketIndexFieldService : IIndexFieldService
    {
        /// <summary>
        /// Shared by all instances and assigned only in the static constructor. Keys are lookup
        /// names; most equal the stored field name, but the three entries replaced after the loop
        /// do not.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, IndexFieldInfo> Fields;

        /// <summary>
        /// Runs once before the type is first used. As with any static constructor, an exception
        /// here leaves the type unusable for the rest of the process.
        /// </summary>
        static TicketIndexFieldService()
        {
            var fieldInfos = new List<IndexFieldInfo>
            {
                new IndexFieldInfo("ids", IndexType.NotAnalyzed, IndexFieldType.String),
                new IndexFieldInfo("ticketId", IndexType.Analyzed, IndexFieldType.Int),
                new IndexFieldInfo("firstName", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("lastName", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("company", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("email", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("phone", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("status", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("category", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("subject", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("comment", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("assignee", IndexType.NotAnalyzed, IndexFieldType.Combo),
                new IndexFieldInfo("isReplied", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("ticketReplies", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("createdBy", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("modifiedBy", IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo("createdOn", IndexType.NotAnalyzed, IndexFieldType.DateTime),
                new IndexFieldInfo("modifiedOn", IndexType.NotAnalyzed, IndexFieldType.DateTime),
                new IndexFieldInfo("tacts", IndexType.Analyzed, IndexFieldType.String, false),
                new IndexFieldInfo("perms", IndexType.Analyzed, IndexFieldType.String, false),
                new IndexFieldInfo("search", IndexType.Analyzed, IndexFieldType.String, false)
            };

            var dictionary = new Dictionary<string, IndexFieldInfo>();

            foreach (var info in fieldInfos)
            {
                // Indexer assignment rather than Add means a repeated FieldName overwrites the
                // earlier entry instead of throwing.
                dictionary[info.FieldName] = info;
            }

            // The id, the access list and the full-text content under the names the indexer and the search read.
            dictionary["ids"] = new IndexFieldInfo(FieldNames.IndexFields.Id, IndexType.NotAnalyzed, IndexFieldType.String);
            // Each replacement keeps its short key, so lookups by "ids", "perms" or "search" still
            // work. Its settings match the list entry it replaces; only the stored name changes.
            dictionary["perms"] = new IndexFieldInfo(FieldNames.IndexFields.Permission, IndexType.Analyzed, IndexFieldType.String, false);
            dictionary["search"] = new IndexFieldInfo(FieldNames.IndexFields.SearchText, IndexType.Analyzed, IndexFieldType.String, false);

            // Assigned only after every replacement, so the map is complete when first exposed.
            Fields = dictionary;
        }

        /// <summary>
        /// Returns the shared map itself, whose underlying object is the mutable Dictionary built
        /// above, not a copy.
        /// </summary>
        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            return Fields;
        }
    }
}
