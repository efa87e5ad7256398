/*
 * Holds the fixed field map for gathering results. The static constructor builds it once per
 * process, and GetIndexFieldInfos hands back that same instance on every call. Unlike
 * EntityIndexFieldService, no fields come from metadata, so the set of fields changes only by
 * editing this list.
 */
using System.Collections.Generic;
using AppConstants = PELDEBEX.ServerCluster.Index.GatheringIndexService.AppConstants;

namespace PELDEBEX.ServerCluster.Index
{
    public class GatheringIndexFieldService:IIndexFieldService
    {

        /// <summary>
        /// Assigned only in the static constructor, so every caller sees the same dictionary.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, IndexFieldInfo> _staticIndexFields;

        static GatheringIndexFieldService()
        {
            List<IndexFieldInfo> indexFields = new List<IndexFieldInfo>();
            // Subject, gatheringType, permission, contentForFullText and the Constants.FIELD_VENUE
            // field are Analyzed; the id, createdBy, itemCode, numbers, dates and the sortable
            // name are NotAnalyzed.
            indexFields.Add(new IndexFieldInfo(Constants.IdIndexField, IndexType.NotAnalyzed, IndexFieldType.String, true));
            indexFields.Add(new IndexFieldInfo("subject", IndexType.Analyzed, IndexFieldType.String, true));
            // createdBy, permission and contentForFullText are the only entries whose last
            // argument is false.
            indexFields.Add(new IndexFieldInfo("createdBy", IndexType.NotAnalyzed, IndexFieldType.String, false));
            indexFields.Add(new IndexFieldInfo("createdOn", IndexType.NotAnalyzed, IndexFieldType.Date, true));
            indexFields.Add(new IndexFieldInfo("gatheringType", IndexType.Analyzed, IndexFieldType.String, true));
            indexFields.Add(new IndexFieldInfo("expectedDate", IndexType.NotAnalyzed, IndexFieldType.DateTime, true));
            indexFields.Add(new IndexFieldInfo("itemCode", IndexType.NotAnalyzed, IndexFieldType.String, true));
            // The file counters are Int, and the two percentages after them are Double.
            indexFields.Add(new IndexFieldInfo("toSolveFiles", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            indexFields.Add(new IndexFieldInfo("toTempSaveFiles", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            indexFields.Add(new IndexFieldInfo("toSelfApproveFiles", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            indexFields.Add(new IndexFieldInfo("toProveFiles", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            indexFields.Add(new IndexFieldInfo("toNextApprove", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            indexFields.Add(new IndexFieldInfo("toPublishFiles", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            indexFields.Add(new IndexFieldInfo("masterItemProcessFiles", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            indexFields.Add(new IndexFieldInfo("masterItemProcessed", IndexType.NotAnalyzed, IndexFieldType.Int, true));
            indexFields.Add(new IndexFieldInfo("toPublishPercentage", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            indexFields.Add(new IndexFieldInfo("toNextApprovePercentage", IndexType.NotAnalyzed, IndexFieldType.Double, true));
            indexFields.Add(new IndexFieldInfo("permission", IndexType.Analyzed, IndexFieldType.String,false));
            indexFields.Add(new IndexFieldInfo("contentForFullText", IndexType.Analyzed, IndexFieldType.String, false));
            indexFields.Add(new IndexFieldInfo(Constants.FIELD_VENUE, IndexType.Analyzed, IndexFieldType.String, true));
            indexFields.Add(new IndexFieldInfo(Constants.NAME_SORTABLE, IndexType.NotAnalyzed, IndexFieldType.String, true));
            // Each of the eight attendee, adult and child count names from AppConstants gets the
            // same Int, NotAnalyzed entry.
            foreach (var count in new[] { AppConstants.AttendeesRSVPReceived, AppConstants.AttendeesNoRSVPReceived, AppConstants.AdultsInvited, AppConstants.AdultsConfirmed,
                AppConstants.AdultsAttended, AppConstants.ChildrenInvited, AppConstants.ChildrenConfirmed, AppConstants.ChildrenAttended })
                indexFields.Add(new IndexFieldInfo(count, IndexType.NotAnalyzed, IndexFieldType.Int, true));
            // Pledged and paid amounts are Double.
            indexFields.Add(new IndexFieldInfo(AppConstants.PledgedAmount, IndexType.NotAnalyzed, IndexFieldType.Double, true));
            indexFields.Add(new IndexFieldInfo(AppConstants.PaidAmount, IndexType.NotAnalyzed, IndexFieldType.Double, true));
         
            Dictionary<string, IndexFieldInfo> newDic = new Dictionary<string, IndexFieldInfo>();
            // The list is copied into a dictionary keyed by FieldName; a duplicate name replaces
            // the earlier entry instead of throwing.
            foreach (IndexFieldInfo info in indexFields)
            {
                newDic[info.FieldName] = info;
            }

            _staticIndexFields = newDic;
        }

        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            // Returns the shared instance, not a copy.
            return _staticIndexFields;
        }
    }
}
