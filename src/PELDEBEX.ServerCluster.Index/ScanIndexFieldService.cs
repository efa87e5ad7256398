/*
 * Defines the fixed index fields for scanned-file documents. These run from id, file type, name,
 * extension, size, comment and upload time to relation, permission and combined-text fields. The
 * table is built once in the static constructor, keyed by field name, and the same dictionary is
 * returned to every caller. ScanIndexService fetches each field from it by name.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    public class ScanIndexFieldService:IIndexFieldService
    {
        private static readonly IReadOnlyDictionary<string, IndexFieldInfo> IndexFieldInfos;
        static ScanIndexFieldService()
        {
            List<IndexFieldInfo> indexFieldInfos = new List<IndexFieldInfo>()
            {
                new IndexFieldInfo(IndexFieldNames.ID,IndexType.NotAnalyzed,IndexFieldType.String,true),       
                new IndexFieldInfo(IndexFieldNames.FILE_TYPE,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.FILE_NAME,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.FILE_EXTENSION_NAME,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.FILE_SIZE,IndexType.NotAnalyzed,IndexFieldType.Long,true),
                new IndexFieldInfo(IndexFieldNames.COMMENT,IndexType.Analyzed,IndexFieldType.String,true),
                new IndexFieldInfo(IndexFieldNames.UPLOAD_TIME,IndexType.NotAnalyzed,IndexFieldType.DateTime,true),
                new IndexFieldInfo("p_Relations",IndexType.Analyzed,IndexFieldType.String,false),
                new IndexFieldInfo("p_PermissionIds",IndexType.Analyzed,IndexFieldType.String,false),
                new IndexFieldInfo(IndexFieldNames.ALL_TEXT,IndexType.Analyzed,IndexFieldType.String,true)

            };
            Dictionary<string, IndexFieldInfo> infos = new Dictionary<string, IndexFieldInfo>();
            foreach (var info in indexFieldInfos)
            {
                // Assignment by indexer means a repeated name overwrites the earlier definition
                // rather than throwing.
                infos[info.FieldName] = info;
            }
            IndexFieldInfos = infos;
        }
        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            return IndexFieldInfos;
        }
    }
}
