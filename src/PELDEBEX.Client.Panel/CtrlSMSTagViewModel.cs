using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel;

/// <summary>
/// ViewModel for CtrlSMSTag
/// </summary>
[System.Serializable]
[DataContract]
public class CtrlSMSTagViewModel : ViewModelBase
{
    private readonly IList<BulkSMSTagInfo> m_tagInfos;

    /// <summary>
    /// Initializes a new instance of the class
    /// </summary>
    public CtrlSMSTagViewModel(IList<BulkSMSTagInfo> tagInfos)
    {
        // The list is shared, not copied, so SetTagCheckState changes the caller's BulkSMSTagInfo
        // objects.
        this.m_tagInfos = tagInfos;
    }
    /// <summary>
    /// Gets TagInfos
    /// </summary>
    public IList<BulkSMSTagInfo> TagInfos => this.m_tagInfos;

    /// <summary>
    /// Sets the check state for the given tag value
    /// </summary>
    /// <param name="tagValue">Tag value</param>
    /// <param name="checked">Check state</param>
    public void SetTagCheckState(string tagValue, bool @checked)
    {
        // Only the first tag with a matching value is changed; an unknown value is ignored.
        var tagInfo = this.TagInfos.FirstOrDefault(m => m.TagValue == tagValue);
        if (tagInfo != null)
        {
            tagInfo.IsSelected = @checked;
        }
    }
}
