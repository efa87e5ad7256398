/*
 * Maps task records onto search index fields. A fixed table pairs each task property name with an
 * index field name, an analysis mode and a value type, and a task meta service supplies the task
 * metadata. The table is built once and shared by every instance, while each instance gets its
 * meta service through the constructor. Both reach the generic EntityIndexFieldService base only
 * through the two protected overrides that the base declares, and this class neither reads nor
 * writes an index itself.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// Closing the generic base over TaskMeta ties the field table and the loaded metadata to the
    /// same task type.
    /// </summary>
    public class TaskIndexFieldService : EntityIndexFieldService<MetaData.TaskMeta>
    {
        #region tasks

        /// <summary>
        /// The field is static, so every instance shares one table, and it is only ever assigned in
        /// the static constructor below.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, IndexFieldInfo> _indexFields;
        /// <summary>
        /// The runtime runs this once, before the type is first used, so the table exists before
        /// any instance can ask for it.
        /// </summary>
        static TaskIndexFieldService()
        {
            // Keyed by the names TaskIndexService writes; each field carries the name the search reads: "f" and
            // the name, except the id, the access list and the full-text content (FieldNames). NotAnalyzed fields
            // such as the id are indexed as a single whole term, so they match only on the exact value.
            var fieldDict = new Dictionary<string, IndexFieldInfo>
            {
                ["ID"] = new IndexFieldInfo(FieldNames.IndexFields.Id, IndexType.NotAnalyzed, IndexFieldType.String),
                ["Subject"] = new IndexFieldInfo(FieldNames.IndexFields.Subject, IndexType.Analyzed, IndexFieldType.String),
                ["StartDate"] = new IndexFieldInfo("fDateTime", IndexType.NotAnalyzed, IndexFieldType.DateTime),
                ["EndDate"] = new IndexFieldInfo("fDueDate", IndexType.NotAnalyzed, IndexFieldType.DateTime),
                ["PercentComplete"] = new IndexFieldInfo("fPercentComplete", IndexType.Analyzed, IndexFieldType.Double),
                ["Description"] = new IndexFieldInfo("fDescription", IndexType.Analyzed, IndexFieldType.String),
                ["Status"] = new IndexFieldInfo("fStatus", IndexType.NotAnalyzed, IndexFieldType.String),
                ["Priority"] = new IndexFieldInfo("fPriority", IndexType.NotAnalyzed, IndexFieldType.String),
                ["TaskType"] = new IndexFieldInfo("fType", IndexType.NotAnalyzed, IndexFieldType.String),
                ["Assignee"] = new IndexFieldInfo("fAssigneeIds", IndexType.NotAnalyzed, IndexFieldType.String),
                ["Content"] = new IndexFieldInfo(FieldNames.IndexFields.SearchText, IndexType.Analyzed, IndexFieldType.String, false),
                ["ContactFirstName"] = new IndexFieldInfo("fContactFirstName", IndexType.Analyzed, IndexFieldType.String),
                ["ContactLastName"] = new IndexFieldInfo("fContactLastName", IndexType.Analyzed, IndexFieldType.String),
                ["ContactComment"] = new IndexFieldInfo("fContactComment", IndexType.Analyzed, IndexFieldType.String),
                ["ContactLastNameWord"] = new IndexFieldInfo("fContactLastNameWord", IndexType.NotAnalyzed, IndexFieldType.String),
                ["ContactEMail"] = new IndexFieldInfo("fContactEMail", IndexType.Analyzed, IndexFieldType.String),
                ["ContactPost"] = new IndexFieldInfo("fContactPost", IndexType.Analyzed, IndexFieldType.String),
                ["ContactCompany"] = new IndexFieldInfo("fContactCompany", IndexType.Analyzed, IndexFieldType.String),
                // The creator and modifier are the only entries besides the content that are not stored.
                ["Created"] = new IndexFieldInfo("fCreatedBy", IndexType.Analyzed, IndexFieldType.String, false),
                ["Modifier"] = new IndexFieldInfo("fModifiedBy", IndexType.Analyzed, IndexFieldType.String, false),
                ["CreateDateTime"] = new IndexFieldInfo(FieldNames.IndexFields.CreatedOn, IndexType.NotAnalyzed, IndexFieldType.DateTime),
                ["ModifiedDateTime"] = new IndexFieldInfo("fLastModified", IndexType.NotAnalyzed, IndexFieldType.DateTime),
                ["CustomField1"] = new IndexFieldInfo("fCustomField1", IndexType.Analyzed, IndexFieldType.String),
                ["CustomField2"] = new IndexFieldInfo("fCustomField2", IndexType.Analyzed, IndexFieldType.String),
                ["CustomField3"] = new IndexFieldInfo("fCustomField3", IndexType.Analyzed, IndexFieldType.String),
                ["Dependency"] = new IndexFieldInfo("fRelation", IndexType.Analyzed, IndexFieldType.String),
                ["Permission"] = new IndexFieldInfo(FieldNames.IndexFields.Permission, IndexType.Analyzed, IndexFieldType.String, false)
            };

            // The dictionary is published only after all entries are added, so callers never see a
            // partly filled table. It is exposed only through the read-only interface.
            _indexFields = fieldDict;
        }

        private readonly MetaData.ITaskMetaService _taskMetaService;

        /// <summary>
        /// The service is not checked for null here. A null service only fails later, when GetMetas
        /// calls LoadAll on it and gets a NullReferenceException.
        /// </summary>
        public TaskIndexFieldService(MetaData.ITaskMetaService taskMetaService)
        {
            this._taskMetaService = taskMetaService;
        }

        #endregion


        /// <summary>
        /// This returns the same shared dictionary on every call rather than a copy, so nothing
        /// here builds the table per instance or per request.
        /// </summary>
        protected override IReadOnlyDictionary<string, IndexFieldInfo> GetStaticIndexFieldInfos()
        {
            return _indexFields;
        }

        protected override IEnumerable<PELDEBEX.ServerCluster.MetaData.TaskMeta> GetMetas()
        {
            // This goes through the IMetaService<TaskMeta> interface to reach LoadAll. If the
            // injected service does not implement that interface, the cast throws an
            // InvalidCastException. Whatever LoadAll returns is passed on unchanged.
            return ((MetaData.IMetaService<MetaData.TaskMeta>)_taskMetaService).LoadAll(false);
        }
    }
}
