/*
 * Defines the fields of the phone search index once, in the static constructor, and hands the same
 * read-only table to every caller of GetIndexFieldInfos. The table is keyed by field name; after
 * the phone fields are listed, a map from the names PhoneIndexService writes to the names the
 * search reads is built and passed with the table to IndexUtils.AddFields before the table is
 * published.
 */
using System.Linq;

namespace PELDEBEX.ServerCluster.Index
{
    public class PhoneIndexFieldService : IIndexFieldService
    {
        /// <summary>
        /// Returns the shared dictionary built in the static constructor, not a copy, so every
        /// instance and call sees the same entries.
        /// </summary>
        public System.Collections.Generic.IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            return indexFieldInfoDict;
        }

        /// <summary>
        /// Assigned only at the end of the static constructor, after every entry is in place.
        /// </summary>
        private static readonly System.Collections.Generic.IReadOnlyDictionary<string, IndexFieldInfo> indexFieldInfoDict;

        static PhoneIndexFieldService()
        {
            // Each entry gives the field name, whether it is analyzed and its value type; a few
            // entries pass a fourth argument of false, whose effect is defined by IndexFieldInfo.
            var indexFieldInfoList = new System.Collections.Generic.List<IndexFieldInfo>();
            /// <summary>Id</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("id", IndexType.NotAnalyzed, IndexFieldType.String));
            /// <summary>Content</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("content", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>FromUserId</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("from_user_id", IndexType.NotAnalyzed, IndexFieldType.String));
            /// <summary>FromUserName</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("from_user_name", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>FromPhone</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("from_phone", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>FromOrgName</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("from_org_name", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>FromOrgPath</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("from_org_path", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>CreateTime</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("create_time", IndexType.NotAnalyzed, IndexFieldType.DateTime));
            /// <summary>UpdateTime</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("update_time", IndexType.NotAnalyzed, IndexFieldType.DateTime));
            /// <summary>Recipients</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("recipients", IndexType.NotAnalyzed, IndexFieldType.Int));
            /// <summary>Type</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("type", IndexType.NotAnalyzed, IndexFieldType.String));
            /// <summary>RelationEntityName</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("relation_entity_name", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>RelationEntityMobile</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("relation_entity_mobile", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>RelationEntityEmail</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("relation_entity_email", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>HasAttachment</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("has_attachment", IndexType.NotAnalyzed, IndexFieldType.String, false));
            /// <summary>FromLocation</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("from_location", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>ToLocation</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("to_location", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>AttachmentFileLocation</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("attachment_file_location", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>Subject</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("subject", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>Phone</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("phone", IndexType.Analyzed, IndexFieldType.String));
            /// <summary>SendTime</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("send_time", IndexType.NotAnalyzed, IndexFieldType.DateTime));
            /// <summary>RecvTime</summary>
            indexFieldInfoList.Add(new IndexFieldInfo("recv_time", IndexType.NotAnalyzed, IndexFieldType.DateTime));
            /// id
            indexFieldInfoList.Add(new IndexFieldInfo("item_id", IndexType.Analyzed, IndexFieldType.String, false));
            /// sub_item_id
            indexFieldInfoList.Add(new IndexFieldInfo("sub_item_id", IndexType.Analyzed, IndexFieldType.String, false));
            /// sub_item_type
            indexFieldInfoList.Add(new IndexFieldInfo("sub_item_type", IndexType.Analyzed, IndexFieldType.String, false));
            /// sub_item_type_name
            indexFieldInfoList.Add(new IndexFieldInfo("sub_item_type_name", IndexType.Analyzed, IndexFieldType.String));
            /// sub_item_owner_id
            indexFieldInfoList.Add(new IndexFieldInfo("sub_item_owner_id", IndexType.NotAnalyzed, IndexFieldType.String));
            // Entries are keyed by FieldName and set through the indexer, so a repeated name keeps
            // the last entry instead of throwing as Add would.
            var dict = new System.Collections.Generic.Dictionary<string, IndexFieldInfo>();
            foreach (var indexFieldInfo in indexFieldInfoList)
            {
                dict[indexFieldInfo.FieldName] = indexFieldInfo;
            }

            // The fields under the names that PhoneIndexService writes, each with the name that the search reads:
            // "f" and the name, except the id, the times, length and status of the call, the access list and the
            // full text (FieldNames).
            var names = new[] { "SourceNumber", "Direction", "CalleeName", "CalleeNumber", "CallerName", "CallerNumber", "FirstName", "LastName",
                "ContactComment", "ContactLastName", "EMail", "Address", "CompanyName", "Creator", "LastEditor", "Comment", "StageId", "Anchor" }
                .ToDictionary(name => name, name => "f" + name);
            // ToDictionary throws on a repeated name, so each name in the array may appear only
            // once; from here on the indexer adds the remaining keys, so a name listed both above
            // and here would take the value set here. For example Comment maps to fComment from
            // the array, while Duration maps to fLength here rather than fDuration.
            names["Id"] = Search.FieldNames.IndexFields.Id;
            names["StartTime"] = "fStartDate";
            names["EndTime"] = "fEndDate";
            names["Duration"] = "fLength";
            names["PhoneStatus"] = "fStatus";
            names["CreateTime"] = Search.FieldNames.IndexFields.CreatedOn;
            names["ChangeTime"] = Search.FieldNames.IndexFields.LastModified;
            names["Permission"] = Search.FieldNames.IndexFields.Permission;
            names["Data"] = Search.FieldNames.IndexFields.SearchText;
            // Called after every phone field is in dict and before dict is published, so whatever
            // AddFields places in dict becomes part of the shared table; the four names passed are
            // the search names that StartTime, EndTime, CreateTime and ChangeTime map to above.
            IndexUtils.AddFields(dict, names, "fStartDate", "fEndDate", Search.FieldNames.IndexFields.CreatedOn, Search.FieldNames.IndexFields.LastModified);

            // Publishing the finished dictionary as the last step means the field never holds a
            // half-built table, and the runtime runs a static constructor once, before the type is
            // first used.
            indexFieldInfoDict = dict;
        }
    }
}
