/*
 * Declares the fixed set of searchable fields for invoice records, each with a name, an analysis
 * mode, a value type and a flag. A static constructor builds the set once, keyed by field name,
 * and then passes it to IndexUtils.AddFields with four more IndexFieldName entries.
 * GetIndexFieldInfos returns that one dictionary to every caller.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Index
{
    public class InvoiceIndexFieldService : IIndexFieldService
    {
        #region Constants and Fields

        /// <summary>
        /// Assigned once in the static constructor and shared by all instances, so every
        /// InvoiceIndexFieldService returns the same dictionary.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, IndexFieldInfo> FieldInfoDic;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Runs once, before the type is first used. If anything in it throws, every later use of
        /// the type throws TypeInitializationException instead of retrying.
        /// </summary>
        static InvoiceIndexFieldService()
        {
            // Fields are first collected in a list and then copied into the dictionary, so list
            // order matters only if two entries share a name.
            List<IndexFieldInfo> fieldInfoList = new List<IndexFieldInfo>();
            fieldInfoList.Add(new IndexFieldInfo("entityId", IndexType.NotAnalyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("subject", IndexType.Analyzed, IndexFieldType.String, true));
            // entityType is one of four entries, along with description, glCodes and options,
            // whose last argument is false; all other entries pass true.
            fieldInfoList.Add(new IndexFieldInfo("entityType", IndexType.NotAnalyzed, IndexFieldType.String, false));
            // shortDescription is NotAnalyzed, so a search must match the
            // whole stored text rather than words within it.
            fieldInfoList.Add(new IndexFieldInfo("shortDescription", IndexType.NotAnalyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("content", IndexType.Analyzed, IndexFieldType.String, true));
            // invoiceNo is Analyzed, unlike entityId and status, so it is matched by words within
            // its text rather than only as one whole value.
            fieldInfoList.Add(new IndexFieldInfo("invoiceNo", IndexType.Analyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("createdBy", IndexType.Analyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("assigned", IndexType.Analyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("provider", IndexType.Analyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("recipient", IndexType.Analyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("customer", IndexType.Analyzed, IndexFieldType.String, true));
            //dates
            fieldInfoList.Add(new IndexFieldInfo("recorded", IndexType.NotAnalyzed, IndexFieldType.Date, true));
            fieldInfoList.Add(new IndexFieldInfo("sent", IndexType.NotAnalyzed, IndexFieldType.Date, true));
            //status
            fieldInfoList.Add(new IndexFieldInfo("status", IndexType.NotAnalyzed, IndexFieldType.String, true));
            //amounts
            fieldInfoList.Add(new IndexFieldInfo("subtotal", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            fieldInfoList.Add(new IndexFieldInfo("taxAmount", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            fieldInfoList.Add(new IndexFieldInfo("total", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            fieldInfoList.Add(new IndexFieldInfo("balanceDue", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            fieldInfoList.Add(new IndexFieldInfo("paidAmount", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            fieldInfoList.Add(new IndexFieldInfo("glCodesString", IndexType.Analyzed, IndexFieldType.String, true));
            
            fieldInfoList.Add(new IndexFieldInfo("productNames", IndexType.Analyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("productDescriptions", IndexType.Analyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("timeSheetWorkers", IndexType.Analyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("timeSheetDescriptions", IndexType.Analyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("expenseReasons", IndexType.Analyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("expenseVendors", IndexType.Analyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("expenseDescriptions", IndexType.Analyzed, IndexFieldType.String, true));
            //times
            fieldInfoList.Add(new IndexFieldInfo("timeSheetStartUTCTime", IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            fieldInfoList.Add(new IndexFieldInfo("timeSheetEndUTCTime", IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            
            fieldInfoList.Add(new IndexFieldInfo("entityOwnerId", IndexType.NotAnalyzed, IndexFieldType.String, true));
            fieldInfoList.Add(new IndexFieldInfo("description", IndexType.Analyzed, IndexFieldType.String, false));
            fieldInfoList.Add(new IndexFieldInfo("glCodes", IndexType.Analyzed, IndexFieldType.String, false));
            fieldInfoList.Add(new IndexFieldInfo("options", IndexType.Analyzed, IndexFieldType.String, false));

            Dictionary<string, IndexFieldInfo> fieldInfoDic = new Dictionary<string, IndexFieldInfo>();
            foreach (var fieldInfo in fieldInfoList)
            {
                // The indexer overwrites instead of throwing, so if two entries shared a FieldName
                // the later would replace the earlier. The 33 names listed above are all
                // different.
                fieldInfoDic[fieldInfo.FieldName] = fieldInfo;
            }

            // The fields under the names that InvoiceIndexService writes and the search reads.
            IndexUtils.AddFields(fieldInfoDic, IndexUtils.Names(typeof(IndexFieldName)), IndexFieldName.InvoiceDate, IndexFieldName.InvoiceDueDate, IndexFieldName.CreatedOn, IndexFieldName.ModifiedOn);
            // Assigned only after the IndexUtils step, so readers see the dictionary as that step
            // left it, never a partly built one.
            FieldInfoDic = fieldInfoDic;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the shared dictionary itself rather than a copy. The read-only interface keeps
        /// callers from adding or removing fields through it.
        /// </summary>
        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            return FieldInfoDic;
        }

        #endregion
    }
}
