using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Index
{
    public class TaskIndexFieldService : EntityIndexFieldService<MetaData.TaskMeta>
    {
        #region tasks

        /// <summary>
        /// Built once per process in the static constructor and shared by every instance; not
        /// changed after construction.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, IndexFieldInfo> _indexFields;
        static TaskIndexFieldService()
        {
            List<IndexFieldInfo> fieldList = new List<IndexFieldInfo>();
            // NotAnalyzed fields such as taskid and ownerid are indexed as a single whole term, so
            // they match only on the exact value.
            fieldList.Add(new IndexFieldInfo("taskid", IndexType.NotAnalyzed, IndexFieldType.String, true));
            fieldList.Add(new IndexFieldInfo("title", IndexType.Analyzed, IndexFieldType.String, true));
            fieldList.Add(new IndexFieldInfo("begintime", IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            fieldList.Add(new IndexFieldInfo("endtime", IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            // cost is a Double yet marked Analyzed, unlike the DateTime fields, which are all
            // NotAnalyzed.
            fieldList.Add(new IndexFieldInfo("cost", IndexType.Analyzed, IndexFieldType.Double, true));
            fieldList.Add(new IndexFieldInfo("address", IndexType.Analyzed, IndexFieldType.String, true));
            fieldList.Add(new IndexFieldInfo("ownerid", IndexType.NotAnalyzed, IndexFieldType.String, true));

            fieldList.Add(new IndexFieldInfo("reminderbeforeterm", IndexType.NotAnalyzed, IndexFieldType.String, true));
            fieldList.Add(new IndexFieldInfo("status", IndexType.NotAnalyzed, IndexFieldType.String, true));
            // classification is the only Combo-typed field; dates use DateTime, cost uses Double,
            // the rest String.
            fieldList.Add(new IndexFieldInfo("classification", IndexType.NotAnalyzed, IndexFieldType.Combo, true));

            fieldList.Add(new IndexFieldInfo("attachmentid", IndexType.Analyzed, IndexFieldType.String, true));
            fieldList.Add(new IndexFieldInfo("attachmentname", IndexType.Analyzed, IndexFieldType.String, true));
            fieldList.Add(new IndexFieldInfo("content", IndexType.Analyzed, IndexFieldType.String, true));

            // batchid and createrusername/createruseremail are the only entries whose last flag is
            // false.
            fieldList.Add(new IndexFieldInfo("batchid", IndexType.NotAnalyzed, IndexFieldType.String, false));

            fieldList.Add(new IndexFieldInfo("createruserid", IndexType.Analyzed, IndexFieldType.String, true));
            fieldList.Add(new IndexFieldInfo("lastupdateuserid", IndexType.Analyzed, IndexFieldType.String, true));

            fieldList.Add(new IndexFieldInfo("roles", IndexType.Analyzed, IndexFieldType.String, true));
            fieldList.Add(new IndexFieldInfo("taskfield1", IndexType.Analyzed, IndexFieldType.String, true));
            fieldList.Add(new IndexFieldInfo("taskfield2", IndexType.Analyzed, IndexFieldType.String, true));

            fieldList.Add(new IndexFieldInfo("lastupdatetime", IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            fieldList.Add(new IndexFieldInfo("createtime", IndexType.NotAnalyzed, IndexFieldType.DateTime, true));

            fieldList.Add(new IndexFieldInfo("lastupdateusername", IndexType.Analyzed, IndexFieldType.String, true));
            fieldList.Add(new IndexFieldInfo("lastupdateuseremail", IndexType.Analyzed, IndexFieldType.String, true));
            fieldList.Add(new IndexFieldInfo("lastupdateuserphone", IndexType.Analyzed, IndexFieldType.String, true));

            fieldList.Add(new IndexFieldInfo("createrusername", IndexType.Analyzed, IndexFieldType.String, false));
            fieldList.Add(new IndexFieldInfo("createruseremail", IndexType.Analyzed, IndexFieldType.String, false));
            fieldList.Add(new IndexFieldInfo("createruserphone", IndexType.Analyzed, IndexFieldType.String, true));

            // Built keyed by FieldName with the indexer, so a repeated name would keep only the
            // entry added last instead of throwing as Add would.
            Dictionary<string, IndexFieldInfo> fieldDict = new Dictionary<string, IndexFieldInfo>();
            foreach (var field in fieldList)
            {
                fieldDict[field.FieldName] = field;
            }

            // Assigned only after every field is added, so readers never see a half-filled map.
            _indexFields = fieldDict;
        }

        private readonly MetaData.ITaskMetaService _taskMetaService;

        public TaskIndexFieldService(MetaData.ITaskMetaService taskMetaService)
        {
            this._taskMetaService = taskMetaService;
        }

        #endregion


        /// <summary>
        /// Returns the shared static map, not a copy, so all instances hand out the same object.
        /// </summary>
        protected override IReadOnlyDictionary<string, IndexFieldInfo> GetStaticIndexFieldInfos()
        {
            return _indexFields;
        }

        protected override IEnumerable<PELDEBEX.ServerCluster.MetaData.TaskMeta> GetMetas()
        {
            // The cast picks the IMetaService<TaskMeta>.LoadAll overload; the false argument is
            // passed through as given.
            return ((MetaData.IMetaService<MetaData.TaskMeta>)_taskMetaService).LoadAll(false);
        }
    }
}
