using System;
using System.Collections.Generic;
using Spring.Data.Common;

namespace PELDEBEX.ServerCluster.Index
{
    public class NoteIndexFieldService : IIndexFieldService
    {


        static readonly IReadOnlyDictionary<string, IndexFieldInfo> indexFields;

        /// <summary>
        /// Runs once per AppDomain; every instance shares the same field table, so the list is
        /// built a single time and never changes afterwards.
        /// </summary>
        static NoteIndexFieldService()
        {
            // Each entry gives the field name, whether its text is analysed, the value type and a
            // flag; the flag is false only for _UpdateBy and _CreateBy. The two date/time fields
            // are not analysed, so they are stored whole rather than split into terms.
            List<IndexFieldInfo> fieldList = new List<IndexFieldInfo>()
   {

         new IndexFieldInfo(
            "hour",
            IndexType.NotAnalyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "uid",
            IndexType.NotAnalyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "My_Time_Of_7b2764473a1a4677bf2bc910143da740_TemplateID",
            IndexType.Analyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "fHLxIiKWUTPaxyRsCSEr_EasyUISelect_4c533a3356d4427ab27805c6eab91616_loginname",
            IndexType.Analyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "fHLxIiKWUTPaxyRsCSEr_EasyUISelect_169125fc1d2a4cf6b24c233ac72e0f70_loginname",
            IndexType.Analyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "fHLxIiKWUTPaxyRsCSEr_EasyUISelect_4c533a3356d4427ab27805c6eab91616_PersonName",
            IndexType.Analyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "fHLxIiKWUTPaxyRsCSEr_EasyUICombotree_4c533a3356d4427ab27805c6eab91616_text",
            IndexType.Analyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "fHLxIiKWUTPaxyRsCSEr_EasyUICombotree_4c533a3356d4427ab27805c6eab91616_value",
            IndexType.Analyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "fHLxIiKWUTPaxyRsCSEr_EasyUILabel_4c533a3356d4427ab27805c6eab91616_Label",
            IndexType.Analyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "Menu_BMenuTitle",
            IndexType.Analyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "Menu_BMenuName",
            IndexType.Analyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "Menu_BMenuImage",
            IndexType.Analyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "Menu_BMenuGroup",
            IndexType.Analyzed,
            IndexFieldType.String,
            true
         ),
         new IndexFieldInfo(
            "_UpdateTime",
            IndexType.NotAnalyzed,
            IndexFieldType.DateTime,
            true
         ),
         new IndexFieldInfo(
            "_CreateTime",
            IndexType.NotAnalyzed,
            IndexFieldType.DateTime,
            true
         ),
         new IndexFieldInfo(
            "_UpdateBy",
            IndexType.Analyzed,
            IndexFieldType.String,
            false
         ),
         new IndexFieldInfo(
            "_CreateBy",
            IndexType.Analyzed,
            IndexFieldType.String,
            false
         ),
         new IndexFieldInfo(
            "_Title",
            IndexType.Analyzed,
            IndexFieldType.String,
            true
         )
   };

            Dictionary<string, IndexFieldInfo> fieldMap = new Dictionary<string, IndexFieldInfo>();
            foreach (IndexFieldInfo fieldInfo in fieldList)
            {
                // The indexer assigns rather than adds, so a repeated field name keeps the last
                // entry in the list instead of throwing, which would fail the static constructor
                // and make the type unusable.
                fieldMap[fieldInfo.FieldName] = fieldInfo;
            }
            // Published only after the map is fully filled, and exposed through the read-only
            // interface so callers cannot add or remove fields.
            indexFields = fieldMap;
        }

        #region IIndexFieldService Members

        /// <summary>
        /// Returns the same shared map on every call; callers look fields up by name, and a name
        /// absent from the list has no entry.
        /// </summary>
        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {

            return indexFields;
        }

        #endregion
    }
}
