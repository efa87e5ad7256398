/*
 * Builds the index field definitions for opportunity records and hands them, with the opportunity
 * metas, to the base class EntityIndexFieldService<OpportunityMeta>. The static constructor runs
 * once and fills one dictionary for all instances. It takes a fixed list of property definitions,
 * each set to an analysis mode, a value type and a flag, and keys them by field name. It then adds
 * the extension fields through IndexUtils.AddFields. GetStaticIndexFieldInfos returns that shared
 * dictionary. GetMetas loads the metas from the meta service each instance receives in its
 * constructor.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Index
{
    public class OpportunityIndexFieldService: EntityIndexFieldService<OpportunityMeta>
    {
        /// <summary>
        /// The runtime runs a static constructor once, before the type is first used, so the
        /// dictionary is complete before any instance can call GetStaticIndexFieldInfos.
        /// </summary>
        static OpportunityIndexFieldService()
        {
            // The list order has no effect on lookups; it only decides which entry is kept when
            // two entries share a FieldName, since they are copied into the dictionary in this
            // order.
            var fields = new List<IndexFieldInfo>();
            // Each entry gives a property definition, whether it is Analyzed or NotAnalyzed, its
            // IndexFieldType, and a boolean flag that IndexFieldInfo stores as given.
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.OpportunityPrice, IndexType.NotAnalyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.OpportunityDescription, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.Owner, IndexType.NotAnalyzed, IndexFieldType.String, false));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.OpportunityName, IndexType.NotAnalyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.CreateTime, IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.ModifyTime, IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.EntityStatus, IndexType.NotAnalyzed, IndexFieldType.Int, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.PurchaseProbability, IndexType.NotAnalyzed, IndexFieldType.Double, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.CloseDate, IndexType.NotAnalyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.Range, IndexType.NotAnalyzed, IndexFieldType.Combo, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.PhoneNumber, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.CustomerName, IndexType.NotAnalyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.CustomerNumber, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.Tag, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.Name, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.Value, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.Member, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.MemberID, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.OwnerName, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.OwnerID, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.TeamID, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.TeamName, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.SaleStage, IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.PurchaseProcess, IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.Source, IndexType.Analyzed, IndexFieldType.String, false));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.GlobalKeyGuid, IndexType.Analyzed, IndexFieldType.String, false));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.CustomerID, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.dataID, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.dataSource, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.dataTags, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.CustomerType, IndexType.NotAnalyzed, IndexFieldType.String, false));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.dataName, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.dataValue, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.dataMember, IndexType.Analyzed, IndexFieldType.String, true));
            fields.Add(new IndexFieldInfo(OpportunityPropertyDefine.dataMemberID, IndexType.Analyzed, IndexFieldType.String, true));
            // Entries are keyed by their FieldName, so a lookup by name finds the definition
            // regardless of where it sat in the list.
            Dictionary<string, IndexFieldInfo> dic = new Dictionary<string, IndexFieldInfo>();
            foreach (var item in fields)
            {
                // The indexer is used instead of Add, so a repeated FieldName does not throw; if
                // two entries shared one name, the one added later would replace the earlier one.
                dic[item.FieldName] = item;
            }
            // The fields under the names that OpportunityIndexService writes and the search reads.
            IndexUtils.AddFields(dic, IndexUtils.Names(typeof(ExtensionDef.Field)), ExtensionDef.Field.ExpiryDate.Name, ExtensionDef.Field.FollowUpDate.Name,
                ExtensionDef.Field.CreatedOn.Name, ExtensionDef.Field.ModifiedOn.Name);
            // The field is assigned only after AddFields has returned, so it never holds a partly
            // built map.
            staticIndexFieldInfos = dic;
        }
        /// <summary>
        /// There is one table for the whole type, set only by the static constructor and read by
        /// every instance.
        /// </summary>
        private readonly static IReadOnlyDictionary<string, IndexFieldInfo> staticIndexFieldInfos;
        /// <summary>
        /// The constructor does not check the service for null. A null service only fails later,
        /// when GetMetas calls LoadAll on it and a NullReferenceException is thrown.
        /// </summary>
        public OpportunityIndexFieldService(IOpportunityMetaService opportunityMetaService)
        {
            m_opportunityMetaService = opportunityMetaService;
        }

        private readonly IOpportunityMetaService m_opportunityMetaService;
        /// <summary>
        /// Every call and every instance gets the same dictionary object; no copy is made.
        /// </summary>
        protected override IReadOnlyDictionary<string, IndexFieldInfo> GetStaticIndexFieldInfos()
        {
            return staticIndexFieldInfos;
        }
        protected override IEnumerable<OpportunityMeta> GetMetas()
        {
            // The explicit cast reaches LoadAll through IMetaService<OpportunityMeta>. It throws
            // InvalidCastException if the injected object does not implement that interface. The
            // false argument is passed as given.
            return ((IMetaService<OpportunityMeta>)m_opportunityMetaService).LoadAll(false);
        }
    }
}
