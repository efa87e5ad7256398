using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.Client.Panel;

/// <summary>
/// ViewModel for CtrlBulkSMSValueConfig
/// </summary>
[System.Serializable]
public class CtrlBulkSMSValueConfigViewModel : ViewModelBase
{
    private readonly IList<EntityItemData> m_dataList;

    /// <summary>
    /// Initializes a new instance of the class
    /// </summary>
    public CtrlBulkSMSValueConfigViewModel()
    {
        this.BulkSMSTagInfos = new List<BulkSMSTagInfo>();
        this.m_dataList = new List<EntityItemData>();
    }

    /// <summary>
    /// Gets BulkSMSTagInfos
    /// </summary>
    public IList<BulkSMSTagInfo> BulkSMSTagInfos { get; private set; }

    /// <summary>
    /// Gets or sets whether the BulkSMSTagInfos changed on the last refresh
    /// </summary>
    public bool BulkSMSTagInfosChanged { get; set; }

    /// <summary>
    /// Gets the tag data of the entity items
    /// </summary>
    public IList<EntityItemData> DataList => this.m_dataList;

    /// <summary>
    /// Replaces the tag infos with a copy of the given ones when they differ
    /// </summary>
    /// <param name="bulkSMSTagInfos">Bulk SMS tag infos</param>
    public void RefreshBulkSMSTagInfos(IList<BulkSMSTagInfo> bulkSMSTagInfos)
    {
        // Comparing serialized JSON detects any change in content, not just a change of reference,
        // so passing an equal list leaves BulkSMSTagInfosChanged false.
        var newJson = JsonUtils.ToJson<IList<BulkSMSTagInfo>>(bulkSMSTagInfos, null);
        this.BulkSMSTagInfosChanged = JsonUtils.ToJson<IList<BulkSMSTagInfo>>(this.BulkSMSTagInfos, null) != newJson;
        if (this.BulkSMSTagInfosChanged)
        {
            // Storing a round-tripped copy means later edits to the caller's list do not reach
            // this view model.
            this.BulkSMSTagInfos = JsonUtils.FromJson<IList<BulkSMSTagInfo>>(newJson, null);
        }
    }

    /// <summary>
    /// Adds the values of the selected tags for the entity item that are not present yet
    /// </summary>
    /// <param name="entityPhoneInfo">Entity phone info</param>
    public void RefreshData(CtrlBulkSMSTagConfigViewModel.EntityPhoneInfo entityPhoneInfo)
    {
        // One EntityItemData per entity id; a repeat call reuses the existing entry instead of
        // adding a duplicate.
        var entityItemData = this.DataList.FirstOrDefault(m => m.Id == entityPhoneInfo.EntityItem.Id);
        if (entityItemData == null)
        {
            entityItemData = new EntityItemData
            {
                Id = entityPhoneInfo.EntityItem.Id,
                Data = new Dictionary<string, string>()
            };
            this.DataList.Add(entityItemData);
        }
        foreach (var tagInfo in this.BulkSMSTagInfos)
        {
            // Values already present are kept, so data the user edited through SetData is not
            // overwritten when the tags are refreshed.
            if (tagInfo.IsSelected && !entityItemData.Data.ContainsKey(tagInfo.TagValue))
            {
                // A missing or null value is stored as an empty string, so the dictionary never
                // holds null.
                entityItemData.Data[tagInfo.TagValue] = entityPhoneInfo.EntityItem.GetValue(tagInfo.TagValue)?.ToString() ?? "";
            }
        }
    }

    /// <summary>
    /// Removes the data of the entity items not in the given ids
    /// </summary>
    /// <param name="entityIds">Entity ids to keep</param>
    public void RemoveUnusedData(IEnumerable<Guid> entityIds)
    {
        // A HashSet keeps each lookup constant time; duplicate ids in the input have no effect.
        var entityIdSet = new HashSet<Guid>(entityIds);
        var usedDataList = this.DataList.Where(m => entityIdSet.Contains(m.Id)).ToList();
        // The list is cleared and refilled in place because it is readonly and DataList hands out
        // this same instance.
        this.DataList.Clear();
        foreach (var entityItemData in usedDataList)
        {
            this.DataList.Add(entityItemData);
        }
    }

    /// <summary>
    /// Gets the value of the tag for the entity item
    /// </summary>
    /// <param name="entityItemData">Entity item data</param>
    /// <param name="tagValue">Tag value</param>
    /// <returns>Tag data</returns>
    public object GetData(EntityItemData entityItemData, string tagValue)
    {
        if (entityItemData == null)
        {
            // With no entity the cell shows empty text, but a null tag returns null; callers that
            // display the result should allow for both.
            return "";
        }
        if (tagValue == null)
        {
            return null;
        }
        entityItemData.Data.TryGetValue(tagValue, out var data);
        return data ?? "";
    }

    /// <summary>
    /// Sets the value of the tag for the entity item
    /// </summary>
    /// <param name="entityItemData">Entity item data</param>
    /// <param name="tagValue">Tag value</param>
    /// <param name="value">Value</param>
    public void SetData(EntityItemData entityItemData, string tagValue, object value)
    {
        if (entityItemData == null)
        {
            return;
        }
        if (tagValue == null)
        {
            return;
        }
        // A null value is stored as an empty string to match GetData and RefreshData.
        entityItemData.Data[tagValue] = value?.ToString() ?? "";
    }

    /// <summary>
    /// Tag data of an entity item
    /// </summary>
    public class EntityItemData
    {
        /// <summary>
        /// Gets or sets the entity id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the dictionary of tag value and tag data
        /// </summary>
        public IDictionary<string, string> Data { get; set; }
    }
}
