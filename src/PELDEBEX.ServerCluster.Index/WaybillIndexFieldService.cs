/*
 * Builds, once per process, a table mapping waybill index field names to their IndexFieldInfo
 * settings, and hands that same table to every caller. The static constructor lists each field
 * with its IndexType, IndexFieldType and a trailing flag. It copies them into a dictionary keyed
 * by FieldName, then lets IndexUtils.AddFields add entries for the WaybillIndexField names.
 * GetIndexFieldInfos only returns the finished table, so nothing needs calling first.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Index
{
    public class WaybillIndexFieldService : IIndexFieldService
    {
        /// <summary>
        /// Assigned once, at the end of the static constructor, and shared by all instances; every
        /// call to GetIndexFieldInfos returns this same object rather than a copy.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, IndexFieldInfo> _fieldInfos;

        /// <summary>
        /// The runtime runs a static constructor exactly once, before the first instance is created
        /// or any static member is used. An exception thrown here surfaces as a
        /// TypeInitializationException and leaves the type unusable for the rest of the process.
        /// </summary>
        static WaybillIndexFieldService()
        {
            // Collects the entries in declaration order before keying them by name; that order is
            // lost once they move into the dictionary below.
            List<IndexFieldInfo> tempResult = new List<IndexFieldInfo>();
            // Uses the default string comparer, so lookups are ordinal and case-sensitive:
            // "AllBody" and "allbody" would be different keys.
            Dictionary<string, IndexFieldInfo> result = new Dictionary<string, IndexFieldInfo>();

            // Each entry is field name, IndexType, IndexFieldType and a boolean flag. Dotted names
            // such as "type.ID" are plain string keys here; nothing in this file splits them.
            tempResult.Add(new IndexFieldInfo("identify", IndexType.NotAnalyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("type.ID", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            tempResult.Add(new IndexFieldInfo("agreement.ID", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            tempResult.Add(new IndexFieldInfo("owner.dept.ID", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            tempResult.Add(new IndexFieldInfo("stock.dept.ID", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            tempResult.Add(new IndexFieldInfo("date", IndexType.NotAnalyzed, IndexFieldType.Date, true));
            tempResult.Add(new IndexFieldInfo("amount_cost", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            tempResult.Add(new IndexFieldInfo("amount", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            tempResult.Add(new IndexFieldInfo("type.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("owner.dept.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("owner.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("stock.dept.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("stock.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("status.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("client.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("client.mobile", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("client.phone", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("vendor.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("vendor.mobile", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("vendor.phone", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("contact.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("contact.mobile", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("contact.phone", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("contact2.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("contact2.mobile", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("contact2.phone", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("contact3.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("contact3.mobile", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("contact3.phone", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("agreement.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("extra_field_1", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("extra_field_2", IndexType.Analyzed, IndexFieldType.String, true));
            // The date-valued entries mix IndexFieldType.Date here and for "date" with
            // IndexFieldType.DateTime for "create_date", "expire_date" and "mtime", so adding a
            // time-valued field means choosing between the two deliberately.
            tempResult.Add(new IndexFieldInfo("date_audit", IndexType.NotAnalyzed, IndexFieldType.Date, true));
            tempResult.Add(new IndexFieldInfo("create_date", IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            tempResult.Add(new IndexFieldInfo("status.ID", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            tempResult.Add(new IndexFieldInfo("amount_ori_orival", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            tempResult.Add(new IndexFieldInfo("amount_ori", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            tempResult.Add(new IndexFieldInfo("order.identify", IndexType.NotAnalyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("order.subject", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("amount_ori_val", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            tempResult.Add(new IndexFieldInfo("waybill", IndexType.NotAnalyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("business", IndexType.NotAnalyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("subject", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("amount_ori_val_val", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            tempResult.Add(new IndexFieldInfo("extra_field_3", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("extra_field_4", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            tempResult.Add(new IndexFieldInfo("reject.remark", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("extra_field_5", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            tempResult.Add(new IndexFieldInfo("sale.tag.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("owner.netname", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("stock.netname", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("status.remark", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("create_user.ID", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("AllBody", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("project.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("repository.name", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("summary", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("last_update", IndexType.Analyzed, IndexFieldType.Double, true));
            tempResult.Add(new IndexFieldInfo("out_code", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("extra_field_6", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("extra_field_7", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("firstCode", IndexType.NotAnalyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("secondCode", IndexType.NotAnalyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("extra_field_8", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("extra_field_9", IndexType.Analyzed, IndexFieldType.String, true));
            tempResult.Add(new IndexFieldInfo("expire_date", IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            tempResult.Add(new IndexFieldInfo("mtime", IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            // These last three entries are the only ones in the list that pass false as the final
            // argument; every entry above passes true.
            tempResult.Add(new IndexFieldInfo("waybill_words", IndexType.Analyzed, IndexFieldType.String, false));
            tempResult.Add(new IndexFieldInfo("waybill_hash", IndexType.Analyzed, IndexFieldType.String, false));
            tempResult.Add(new IndexFieldInfo("waybill_pinyin", IndexType.Analyzed, IndexFieldType.String, false));

            // Runs once per listed entry, turning the list into name-keyed lookups; with the names
            // as listed none repeats, so this yields 70 keys before AddFields runs.
            foreach (IndexFieldInfo fieldInfo in tempResult)
            {
                // The indexer overwrites instead of throwing, so a repeated FieldName would
                // silently keep only the later entry. For example, listing "amount" twice with
                // different types would leave just the second in the table. Dictionary.Add would
                // throw a duplicate-key exception and fail the whole static constructor.
                result[fieldInfo.FieldName] = fieldInfo;
            }

            // The fields under the names that WaybillIndexService writes and the search reads.
            IndexUtils.AddFields(result, IndexUtils.Names(typeof(WaybillIndexField)), WaybillIndexField.Date, WaybillIndexField.CreatedOn, WaybillIndexField.ModifiedOn);

            // Published only after the list copy and AddFields have both finished, so readers of
            // _fieldInfos never see a partially filled table.
            _fieldInfos = result;
        }

        /// <summary>
        /// Constant time and allocation free: it hands back the shared dictionary built by the
        /// static constructor, typed as read-only, so every caller and every call sees the same set
        /// of field definitions.
        /// </summary>
        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            return _fieldInfos;
        }
    }
}
