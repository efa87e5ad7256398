/*
 * Defines the fixed set of index fields for roster-member documents, each with a name, whether it
 * is analyzed, its value type and a flag. A static constructor builds the table once per process,
 * keyed by field name, and every instance hands out that same shared dictionary.
 * RosterMemberIndexService looks up each field it writes by name in this table, so a name missing
 * here makes those lookups throw.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    public class RosterMemberIndexFieldService : IIndexFieldService
    {
        /// <summary>
        /// Filled once by the static constructor and never reassigned afterwards, so all instances
        /// share one table.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, IndexFieldInfo> IndexFieldInfos;
        static RosterMemberIndexFieldService()
        {
            // The two lowercase-copy fields and the three "p_" fields are the only entries whose
            // fourth argument is false; ID, FULL_NAME and the two lowercase copies are the only
            // NotAnalyzed entries.
            List<IndexFieldInfo> indexFieldInfos = new List<IndexFieldInfo>()
            {
                new IndexFieldInfo(IndexFieldNames.ID,IndexType.NotAnalyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.TITLE,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.FIRST_NAME,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.MIDDLE_NAME,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.LAST_NAME,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.LAST_NAME_IIVE_INSENSITVE,IndexType.NotAnalyzed,IndexFieldType.String,false),
                new IndexFieldInfo(IndexFieldNames.COMPANY_NAME,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.COMPANY_NAME_IIVE_INSENSITVE,IndexType.NotAnalyzed,IndexFieldType.String,false),
                new IndexFieldInfo(IndexFieldNames.FULL_NAME,IndexType.NotAnalyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.POST_ADDRESS,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.POST_ADDRESS_LABEL,IndexType.Analyzed,IndexFieldType.String,true),

                new IndexFieldInfo(IndexFieldNames.COMMENTS,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.ENTITY_ID,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.ROSTER_ID,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.ENTITY_TYPE,IndexType.Analyzed,IndexFieldType.String,true),

                new IndexFieldInfo("p_PostAddressLabel",IndexType.Analyzed,IndexFieldType.String,false),
                new IndexFieldInfo("p_PostAddress",IndexType.Analyzed,IndexFieldType.String,false),
                new IndexFieldInfo("p_Relations",IndexType.Analyzed,IndexFieldType.String,false),

            };
            Dictionary<string, IndexFieldInfo> infos = new Dictionary<string, IndexFieldInfo>();
            foreach (var info in indexFieldInfos)
            {
                // Indexer assignment is used rather than Add, so a repeated field name replaces
                // the earlier entry instead of throwing, and the last definition wins.
                infos[info.FieldName] = info;
            }
            IndexFieldInfos = infos;
        }
        /// <summary>
        /// Returns the shared static table itself, not a copy.
        /// </summary>
        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            return IndexFieldInfos;
        }
    }
}
