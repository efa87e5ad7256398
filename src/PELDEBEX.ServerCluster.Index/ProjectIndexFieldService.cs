/*
 * Defines the search index fields for projects and supplies the project metadata records that the
 * base class works with. The static constructor builds the field table once for the whole process.
 * It holds 18 named field descriptors plus the entries that IndexUtils.AddFields derives from the
 * ProjectIndexFields names, several of them remapped to shared search field names.
 * GetStaticIndexFieldInfos hands every instance that same table, and GetMetas returns whatever the
 * injected metadata service loads on each call.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Index
{
    public class ProjectIndexFieldService : EntityIndexFieldService<ProjectMeta>
    {
        private static readonly IReadOnlyDictionary<string, IndexFieldInfo> StaticIndexFieldInfos;
        private readonly IProjectMetaService _projectMetaService;

        static ProjectIndexFieldService()
        {
            // The names added here must match the keys that the index services look up, because a
            // missing key makes the lookup throw for that record.
            List<IndexFieldInfo> staticIndexFieldInfos = new List<IndexFieldInfo>();
            staticIndexFieldInfos.Add(new IndexFieldInfo("Id", IndexType.NotAnalyzed, IndexFieldType.String));
            staticIndexFieldInfos.Add(new IndexFieldInfo("Title", IndexType.Analyzed, IndexFieldType.String));
            staticIndexFieldInfos.Add(new IndexFieldInfo("DisplayName", IndexType.NotAnalyzed, IndexFieldType.String, false));
            staticIndexFieldInfos.Add(new IndexFieldInfo("CompanyName", IndexType.Analyzed, IndexFieldType.String));
            staticIndexFieldInfos.Add(new IndexFieldInfo("Manager", IndexType.Analyzed, IndexFieldType.String));
            staticIndexFieldInfos.Add(new IndexFieldInfo("Status", IndexType.Analyzed, IndexFieldType.String));
            staticIndexFieldInfos.Add(new IndexFieldInfo("Priority", IndexType.Analyzed, IndexFieldType.String));
            staticIndexFieldInfos.Add(new IndexFieldInfo("Completion", IndexType.Analyzed, IndexFieldType.Double));
            staticIndexFieldInfos.Add(new IndexFieldInfo("StartTime", IndexType.NotAnalyzed, IndexFieldType.DateTime));
            staticIndexFieldInfos.Add(new IndexFieldInfo("CloseTime", IndexType.NotAnalyzed, IndexFieldType.DateTime));
            staticIndexFieldInfos.Add(new IndexFieldInfo("Comment", IndexType.Analyzed, IndexFieldType.String));
            staticIndexFieldInfos.Add(new IndexFieldInfo("CreateTime", IndexType.NotAnalyzed, IndexFieldType.DateTime));
            staticIndexFieldInfos.Add(new IndexFieldInfo("ChangeTime", IndexType.NotAnalyzed, IndexFieldType.DateTime));
            staticIndexFieldInfos.Add(new IndexFieldInfo("Creator", IndexType.Analyzed, IndexFieldType.String));
            staticIndexFieldInfos.Add(new IndexFieldInfo("LastEditor", IndexType.Analyzed, IndexFieldType.String));
            staticIndexFieldInfos.Add(new IndexFieldInfo("Anchor", IndexType.Analyzed, IndexFieldType.String, false));
            staticIndexFieldInfos.Add(new IndexFieldInfo("Permission", IndexType.Analyzed, IndexFieldType.String, false));
            staticIndexFieldInfos.Add(new IndexFieldInfo("Data", IndexType.Analyzed, IndexFieldType.String, false));

            // Keyed by FieldName through the indexer, so a repeated name would replace the earlier
            // entry instead of throwing as Add would.
            Dictionary<string, IndexFieldInfo> staticIndexFieldInfosDict = new Dictionary<string, IndexFieldInfo>();
            foreach (IndexFieldInfo indexFieldInfo in staticIndexFieldInfos)
            {
                staticIndexFieldInfosDict[indexFieldInfo.FieldName] = indexFieldInfo;
            }

            // The fields under the names that the search reads and sorts by: "f" and the name that ProjectIndexService gives
            // each (ProjectIndexFields), except these.
            var names = IndexUtils.Prefixed(typeof(ProjectIndexFields));
            names[ProjectIndexFields.ID] = Search.FieldNames.IndexFields.Id;
            names[ProjectIndexFields.Name] = Search.FieldNames.IndexFields.Subject;
            // NameForSort and Percentage get literal names, while the other overrides take shared
            // constants from the search field names.
            names[ProjectIndexFields.NameForSort] = "fTitle";
            names[ProjectIndexFields.Percentage] = "fPercentComplete";
            names[ProjectIndexFields.ModifiedOn] = Search.FieldNames.IndexFields.LastModified;
            names[ProjectIndexFields.Permission] = Search.FieldNames.IndexFields.Permission;
            names[ProjectIndexFields.Keyword] = Search.FieldNames.IndexFields.SearchText;
            // AddFields receives the dictionary of the 18 fields together with the name map, and
            // the same dictionary instance is then published below.
            IndexUtils.AddFields(staticIndexFieldInfosDict, names);

            // Assigned only after the table is complete, and it is exposed only as a read-only
            // dictionary shared by all instances.
            StaticIndexFieldInfos = staticIndexFieldInfosDict;
        }

        public ProjectIndexFieldService(IProjectMetaService projectMetaService)
        {
            _projectMetaService = projectMetaService;
        }

        protected override IReadOnlyDictionary<string, IndexFieldInfo> GetStaticIndexFieldInfos()
        {
            return StaticIndexFieldInfos;
        }

        protected override IEnumerable<ProjectMeta> GetMetas()
        {
            // Nothing is cached here, so each call returns a fresh load from the metadata service.
            return _projectMetaService.LoadAll();
        }
    }
}
