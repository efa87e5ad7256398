/*
 * Builds search-index documents for projects and reports which project ids need indexing or
 * deletion, each time through a short-lived database access opened from ClusterOps.Options.
 * LoadAll fetches the ids for the requested update method and reads each project. It turns each
 * one into an IndexInfo whose fields are looked up by name in the dictionary from the injected
 * field service: built-in project columns first, then one field per extension value whose metadata
 * name has a matching field info. Two private helpers flatten linked entities and extension values
 * into text for the Assets and Keyword fields. Each project is handled in its own try block, so a
 * failing one is logged and left out while the rest of the batch continues.
 */
namespace PELDEBEX.ServerCluster.Index
{
    using System;
    using Microsoft.Extensions.Logging;
    using PELDEBEX.ServerCluster.Client;
    using PELDEBEX.ServerCluster.Database;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Extension;
    using PELDEBEX.ServerCluster.MetaData;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Search;
    using PELDEBEX.Utils.Common;

    public class ProjectIndexService: IndexService
    {
        /// <summary>
        /// One logger shared by all instances, named after the declaring type found through
        /// reflection.
        /// </summary>
        private static readonly ILogger logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IPermissionDao dao;
        private readonly IProjectMetaService projectMetaService;
        /// <summary>
        /// Maps field names to IndexFieldInfo; every built-in key indexed in LoadAll must be
        /// present, otherwise the dictionary indexer throws KeyNotFoundException and that project
        /// is skipped by the per-project catch.
        /// </summary>
        private readonly IIndexFieldService projectIndexFieldService;

        public ProjectIndexService(IPermissionDao permissionDao,
            IProjectMetaService projectMetaService, IIndexFieldService projectIndexFieldService)
        {
            this.dao = permissionDao;
            this.projectMetaService = projectMetaService;
            this.projectIndexFieldService = projectIndexFieldService;
        }

        /// <summary>
        /// Reports ResultType.Project as the kind of result this service produces.
        /// </summary>
        protected override ResultType Type => ResultType.Project;

        protected override System.Collections.Generic.IList<System.Guid> GetAllRequireIndexIds()
        {
            using(var access = Access.NewAccess(ClusterOps.Options))
            {
                // Always asks for DBIndexUpdateMethod.Update, whereas LoadAll passes through
                // whatever update method its caller gives.
                return PELDEBEX.ServerCluster.Entity.ProjectOps.LoadAllRequiredIndexProjectIds(access, DBIndexUpdateMethod.Update);
            }
        }

        public override System.Collections.Generic.IList<Guid> LoadAllDeleteIds()
        {
            using(var access = Access.NewAccess(ClusterOps.Options))
            {
                // The access is disposed when the using block ends, after the id list has been
                // loaded and returned.
                return PELDEBEX.ServerCluster.Entity.ProjectOps.LoadAllRequiredDeletedProjects(access);
            }
        }

        public override System.Collections.Generic.IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            using(var access = Access.NewAccess(ClusterOps.Options))
            {
                var projectinfos = new System.Collections.Generic.List<IndexInfo>();
                // Project metadata is loaded once per call and reused for every project, both for
                // the keyword text and for the per-extension fields below.
                var projectMeta = this.projectMetaService.LoadAll(false);
                var allProjectIds = PELDEBEX.ServerCluster.Entity.ProjectOps.LoadAllRequiredIndexProjectIds(access, indexUpdate);
                var allFieldInfos = this.projectIndexFieldService.GetIndexFieldInfos();
                // A single access serves the whole loop and stays open until every project has
                // been processed.
                foreach (var projectId in allProjectIds)
                {
                    try
                    {
                        // The full project record supplies the core columns, the linked business
                        // and member entities, and the extension values.
                        var project = PELDEBEX.ServerCluster.Client.ProjectOps.Read(access, projectId);
                        var info = new IndexInfo();


                        var assetsString = this.GetProjectAssets(project);

                        var extString = GetExtensionString(project, projectMeta);
                        // The permission string is computed per project from its id and owner and
                        // stored as its own field.
                        var permission = this.dao.GetPermission(EntityType.Project, projectId, project.Project.OwnerId);

                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.ID], projectId));
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.Name], project.Project.Name));
                        // Lowercased copy of the name for sorting; a null name stays null because
                        // of the ?. operator.
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.NameForSort], project.Project.Name?.ToLower()));
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.TicketId], project.Project.TicketId));
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.Type], project.Project.TypeId));
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.Priority], project.Project.Priority));
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.Status], project.Project.Status));
                        // PercentComplete is converted so the field always holds a double, e.g. 40
                        // becomes 40.0.
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.Percentage], Convert.ToDouble(project.Project.PercentComplete)));
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.StartDate], project.Project.StartDate));
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.DueDate], project.Project.DueDate));
                        // Surrounding whitespace is trimmed; a null comment stays null.
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.Comment], project.Project.Comment?.Trim()));
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.CreatedOn], project.Project.CreatedOn));
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.ModifiedOn], project.Project.ModifiedOn));
                        // Owner and ModifiedBy are stored as user names resolved by
                        // IndexUtils.GetUserName, not as raw ids.
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.Owner], IndexUtils.GetUserName(project.Project.OwnerId)));
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.ModifiedBy], IndexUtils.GetUserName(project.Project.ModifiedBy)));
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.Assets], assetsString));
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.Permission], permission));
                        // The Keyword field holds the free-text block built from name, comment and
                        // all extension values.
                        info.Fields.Add(new IndexField(allFieldInfos[ProjectIndexFields.Keyword], extString));
                        // Projects without an extension get only the built-in fields.
                        if(project.Extension != null)
                        {
                            foreach (var p in projectMeta)
                            {
                                var ext = project.Extension.Extensions[p.Name];
                                // Metadata entries with a null value, or with no field info of the
                                // same name, add nothing.
                                if (ext != null && allFieldInfos.TryGetValue(p.Name, out var fieldInfo))
                                {
                                    // Multi-user values become one field per user, all sharing the
                                    // same field info; if the value is not an IList<string>, no
                                    // field is added.
                                    if(p.DataType == DataType.MultiUser)
                                    {
                                        if (ext is System.Collections.Generic.IList<String> users)
                                        {
                                            foreach(var u in users)
                                            {
                                                info.Fields.Add(new IndexField(fieldInfo, u));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any other data type is indexed as the stored object,
                                        // without conversion.
                                        info.Fields.Add(new IndexField(fieldInfo, ext));
                                    }
                                }
                            }
                        }

                        projectinfos.Add(info);
                    }
                    catch (Exception e)
                    {
                        // Any failure for this project, such as a failed read, a missing field key
                        // or a bad cast in GetExtensionString, drops only this project from the
                        // result.
                        logger.LogError(e, "projectext none");
                    }

                    // Runs after every project, whether it was indexed or failed, because it sits
                    // outside the try block.
                    this.Sleep();
                }

                return projectinfos;
            }
        }

        /// <summary>
        /// Produces one "EntityType:Id" line per linked entity, business entities first and then
        /// member entities; for example, two business entities and one member entity give three
        /// lines, and no entities give an empty string.
        /// </summary>
        private string GetProjectAssets(ProjectLong e)
        {
            var builder = new System.Text.StringBuilder();
            foreach (var p in e.BusinessEntities)
            {
                builder.AppendLine(string.Format("{0}:{1}", p.EntityType, p.Id));
            }

            foreach (var p in e.MemberEntities)
            {
                builder.AppendLine(string.Format("{0}:{1}", p.EntityType, p.Id));
            }

            return builder.ToString();
        }

        public override void UpdateIndexFields(System.Guid entityId)
        {
            using(var acc = Access.NewAccess(ClusterOps.Options))
            {
                // Each call opens and disposes its own access for this single entity id.
                PELDEBEX.ServerCluster.Entity.ProjectOps.UpdateIndexFieldToReady(acc, entityId);
            }
        }

        /// <summary>
        /// Builds the Keyword text: the name line and comment line, then one or more lines per
        /// non-null extension value, formatted according to the index field type of its metadata.
        /// </summary>
        private static string GetExtensionString(ProjectLong e, System.Collections.Generic.IEnumerable<ProjectMeta> projectMetas)
        {
            var builder = new System.Text.StringBuilder();
            // StringBuilder.AppendLine with a null string still appends a line break, so a missing
            // name or comment leaves an empty line.
            builder.AppendLine(e.Project.Name);
            builder.AppendLine(e.Project.Comment);
            if (e.Extension != null)
            {
                foreach(var p in projectMetas)
                {
                    // The index field type, derived from the metadata data type, decides which
                    // formatting branch below is used.
                    var indexFieldType = IndexUtils.GetIndexFieldType(p.DataType);
                    var value = e.Extension.Extensions[p.Name];
                    if(value != null)
                    {
                        if (indexFieldType == IndexFieldType.DateTime)
                        {
                            // Each date branch unboxes the value as DateTime; a value of another
                            // type throws InvalidCastException, which escapes to the catch in
                            // LoadAll and skips the whole project.
                            builder.AppendLine(Utils.Common.Format.FormatISODateTime((DateTime)value));
                        }
                        else if (indexFieldType == IndexFieldType.Date)
                        {
                            // Date fields keep only the calendar part in year-month-day order.
                            builder.AppendLine(((DateTime)value).ToString("yyyy-MM-dd"));
                        }
                        else if (indexFieldType == IndexFieldType.Time)
                        {
                            // Time fields keep only hours, minutes and seconds on a 24-hour clock.
                            builder.AppendLine(((DateTime)value).ToString("HH:mm:ss"));
                        }
                        else if (indexFieldType == IndexFieldType.Combo)
                        {
                            // A combo value is expected to be a list of strings; any other type
                            // falls back to an empty list and contributes no lines.
                            foreach (var v in value as System.Collections.Generic.IList<string> ?? new System.Collections.Generic.List<string>())
                            {
                                // Blank or whitespace-only entries are skipped so they add no
                                // empty lines.
                                if(!string.IsNullOrWhiteSpace(v)) builder.AppendLine(v);
                            }
                        }
                        else
                        {
                            // All remaining types use their own ToString.
                            builder.AppendLine(value.ToString());
                        }
                    }
                }
            }

            return builder.ToString();
        }
    }
}
