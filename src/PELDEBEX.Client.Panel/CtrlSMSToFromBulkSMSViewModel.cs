using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel;

/// <summary>
/// ViewModel for CtrlSMSToFromBulkSMS
/// </summary>
[System.Serializable]
public class CtrlSMSToFromBulkSMSViewModel : ViewModelBase
{
    private readonly IList<CtrlBulkSMSTagConfigViewModel.EntityPhoneInfo> m_entityPhoneInfos;
    private readonly string m_toInfo;
    private readonly IDictionary<Guid, IDictionary<string, string>> m_data;

    /// <summary>
    /// Gets the info for Entity Phone
    /// </summary>
    public IList<CtrlBulkSMSTagConfigViewModel.EntityPhoneInfo> EntityPhoneInfos => this.m_entityPhoneInfos;

    /// <summary>
    /// Gets the to number to be showed in ctrlSMSFromBulkSMS
    /// </summary>
    public string ToInfo => this.m_toInfo;

    /// <summary>
    /// Gets the data
    /// <para>Key: entity id</para>
    /// <para>Value: dictionary of tag value and tag data</para>
    /// </summary>
    public IDictionary<Guid, IDictionary<string, string>> Data => this.m_data;

    /// <summary>
    /// Initializes a new instance of the class
    /// </summary>
    /// <param name="entityPhoneInfos">Entity phone infos</param>
    /// <param name="entityItemDataList">Entity item data list</param>
    public CtrlSMSToFromBulkSMSViewModel(IList<CtrlBulkSMSTagConfigViewModel.EntityPhoneInfo> entityPhoneInfos, IList<CtrlBulkSMSValueConfigViewModel.EntityItemData> entityItemDataList)
    {
        this.m_entityPhoneInfos = new List<CtrlBulkSMSTagConfigViewModel.EntityPhoneInfo>();
        var toInfoSb = new StringBuilder();
        this.m_data = new Dictionary<Guid, IDictionary<string, string>>();
        foreach (var entityPhoneInfo in entityPhoneInfos)
        {
            // Entities without a selected phone are left out of the recipients, the To text and
            // Data.
            if (!string.IsNullOrWhiteSpace(entityPhoneInfo.SelectedPhone))
            {
                this.EntityPhoneInfos.Add(entityPhoneInfo);
                if (toInfoSb.Length > 0)
                {
                    toInfoSb.Append("; ");
                }
                // Gives text such as "Anna (555-0100); Ben (555-0101)".
                toInfoSb.Append(entityPhoneInfo.EntityName + " (" + entityPhoneInfo.SelectedPhone + ")");
                // First throws when an included entity has no matching entry in
                // entityItemDataList, so value data must exist for every entity that has a phone.
                // The dictionary is shared, not copied.
                this.m_data[entityPhoneInfo.EntityItem.Id] = entityItemDataList.First(m => m.Id == entityPhoneInfo.EntityItem.Id).Data;
            }
        }
        this.m_toInfo = toInfoSb.ToString();
    }

    /// <summary>
    /// Get customer info
    /// </summary>
    /// <param name="phoneNumber">Phone number</param>
    /// <returns>Customer info</returns>
    public SMSCustomerInfo GetConsumerInfo(string phoneNumber)
    {
        // Matches on the exact phone string and takes the first match; when two entities share a
        // phone, the first one's data is used. First throws when nothing matches.
        var entityPhoneInfo = this.EntityPhoneInfos.First(m => m.SelectedPhone == phoneNumber);
        var smsCustomerInfo = new SMSCustomerInfo
        {
            CustomerName = entityPhoneInfo.EntityItem.Name,
            EntityType = entityPhoneInfo.EntityItem.EntityType,
            EntityId = entityPhoneInfo.EntityItem.Id
        };
        return smsCustomerInfo;
    }

    /// <summary>
    /// Format text
    /// </summary>
    /// <param name="textTemplate">Text template</param>
    /// <param name="phoneNumber">Phone number</param>
    /// <returns>Formatted text</returns>
    public string FormatText(string textTemplate, string phoneNumber)
    {
        var entityPhoneInfo = this.EntityPhoneInfos.First(m => m.SelectedPhone == phoneNumber);
        var data = this.Data[entityPhoneInfo.EntityItem.Id];
        return textTemplate.FormatString((nameName) =>
        {
            if (data.TryGetValue(nameName, out var nameValue))
            {
                return nameValue;
            }
            // An unknown tag throws instead of being replaced by an empty value, so the send fails
            // rather than going out with a missing value.
            throw new ApplicationException(LanguageService.GetString(LanguageID.EntityItemTagParserCannotFindTag, nameName));
        });
    }
}
