/*
 * Supplies a fixed table of the eight roster index fields, keyed by field name, built once when
 * the class is first used and returned as the same read-only dictionary to every caller.
 */
namespace PELDEBEX.ServerCluster.Index
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.MetaData;

    public class RosterIndexFieldService : IIndexFieldService
    {
        /// <summary>
        /// The static constructor runs once before the first use of the class, so every instance
        /// shares one table; Name, Permission and Keyword are Analyzed, the other five NotAnalyzed.
        /// </summary>
        static RosterIndexFieldService()
        {
            var fieldInfos = new System.Collections.Generic.List<IndexFieldInfo>();
            fieldInfos.Add(new IndexFieldInfo(RosterIndexFields.ID, IndexType.NotAnalyzed, IndexFieldType.String, true));
            fieldInfos.Add(new IndexFieldInfo(RosterIndexFields.Name, IndexType.Analyzed, IndexFieldType.String, true));
            fieldInfos.Add(new IndexFieldInfo(RosterIndexFields.NameForSort, IndexType.NotAnalyzed, IndexFieldType.String, false));
            fieldInfos.Add(new IndexFieldInfo(RosterIndexFields.CreatedOn, IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            fieldInfos.Add(new IndexFieldInfo(RosterIndexFields.ModifiedOn, IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            fieldInfos.Add(new IndexFieldInfo(RosterIndexFields.Owner, IndexType.NotAnalyzed, IndexFieldType.String, true));
            fieldInfos.Add(new IndexFieldInfo(RosterIndexFields.Permission, IndexType.Analyzed, IndexFieldType.String, false));
            fieldInfos.Add(new IndexFieldInfo(RosterIndexFields.Keyword, IndexType.Analyzed, IndexFieldType.String, false));
            var d = new Dictionary<String, IndexFieldInfo>();
            foreach(var f in fieldInfos)
            {
                // Assigning by key instead of calling Add means a repeated field name keeps the
                // later entry rather than throwing.
                d[f.FieldName] = f;
            }

            KeyFieldInfos = d;
        }

        /// <summary>
        /// Exposed as IReadOnlyDictionary, so callers of GetIndexFieldInfos receive the shared
        /// table through an interface without add or remove methods.
        /// </summary>
        private static readonly IReadOnlyDictionary<String ,IndexFieldInfo> KeyFieldInfos;

        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            return KeyFieldInfos;
        }
    }
}
