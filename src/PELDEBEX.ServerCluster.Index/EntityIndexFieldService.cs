/*
 * Builds the field map for an entity type by combining fixed fields from a subclass with fields
 * derived from its metadata entries. Subclasses supply both through the two abstract methods. The
 * map is rebuilt on every GetIndexFieldInfos call, so metadata changes show up on the next call.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Index
{
    public abstract class EntityIndexFieldService<TMeta>:IIndexFieldService where TMeta : PELDEBEX.ServerCluster.MetaData.IEntityMeta
    {
        protected abstract IReadOnlyDictionary<string, IndexFieldInfo> GetStaticIndexFieldInfos();

        protected abstract IEnumerable<TMeta> GetMetas();

        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            var metas = GetMetas();
            Dictionary<string, IndexFieldInfo> indexFields = new Dictionary<string, IndexFieldInfo>();
            foreach (var kp in GetStaticIndexFieldInfos())
            {
                // Static fields are copied with the indexer, so a repeated key keeps the last
                // value.
                indexFields[kp.Key] = kp.Value;
            }
            foreach (var meta in metas)
            {
                IndexFieldType fieldType = IndexUtils.GetIndexFieldType(meta.DataType);
                // Numeric and date types and Combo become NotAnalyzed, String becomes Analyzed,
                // and any other field type is left out.
                switch (fieldType)
                {
                    case IndexFieldType.Int:
                    case IndexFieldType.Long:
                    case IndexFieldType.Float:
                    case IndexFieldType.Double:
                    case IndexFieldType.Date:
                    case IndexFieldType.Time:
                    case IndexFieldType.DateTime:
                        var indexFieldInfo = new IndexFieldInfo(meta.Name, IndexType.NotAnalyzed, fieldType, true);
                        // Add throws ArgumentException when a meta name matches a static field or
                        // an earlier meta, so meta names must be unique.
                        indexFields.Add(indexFieldInfo.FieldName, indexFieldInfo);
                        break;
                    case IndexFieldType.String:
                        indexFieldInfo = new IndexFieldInfo(meta.Name, IndexType.Analyzed, fieldType, true);
                        indexFields.Add(indexFieldInfo.FieldName, indexFieldInfo);

                        break;
                    case IndexFieldType.Combo:
                        indexFieldInfo = new IndexFieldInfo(meta.Name, IndexType.NotAnalyzed, fieldType, true);
                        indexFields.Add(indexFieldInfo.FieldName, indexFieldInfo);
                        break;
                }
            }

            return indexFields;
        }
    }
}
