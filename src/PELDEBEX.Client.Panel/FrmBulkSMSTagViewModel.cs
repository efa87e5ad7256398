using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel;

/// <summary>
/// ViewModel for FrmBulkSMSTag
/// </summary>
[System.Serializable]
public class FrmBulkSMSTagViewModel : ViewModelBase
{
    private readonly IList<BulkSMSTagInfo> m_bulkSMSTagInfos;

    /// <summary>
    /// Initializes a new instance of the class
    /// </summary>
    public FrmBulkSMSTagViewModel(IList<BulkSMSTagInfo> bulkSMSTagInfos)
    {
        // The list is kept by reference, so edits made in the form change the caller's tag infos.
        this.m_bulkSMSTagInfos = bulkSMSTagInfos;
    }

    /// <summary>
    /// Gets BulkSMSTagInfos
    /// </summary>
    public IList<BulkSMSTagInfo> BulkSMSTagInfos => this.m_bulkSMSTagInfos;
}
