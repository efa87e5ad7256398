/*
 * Builds the recipient choices for one entity item and fills message templates with that item's
 * values. The constructor lists numbers that support SMS, or all numbers when the global setting
 * allows it. Each number is stored in E.164 form, shown formatted with its label, and the default
 * or else the first is preselected. FormatText resolves each template name through the entity
 * item's GetValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.SMS;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel;

/// <summary>
/// ViewModel for CtrlSMSToFromEntityItem
/// </summary>
[System.Serializable]
[DataContract]
public class CtrlSMSToFromEntityItemViewModel : ViewModelBase
{
    private ValueWithDisplayName m_selectedNumber;

    /// <summary>
    /// Initializes a new instance of the class
    /// </summary>
    public CtrlSMSToFromEntityItemViewModel(NewSMSFromEntityItemEventArgs newSMSFromEntityItemEventArgs)
    {
        // The client's country code, read once, is used for numbers that carry none of their own.
        string currentCountryCode = PELDEBEX.Client.Global.Global.CurrentCountryCode;
        this.EntityItem = newSMSFromEntityItemEventArgs.EntityItem;
        this.EntityId = newSMSFromEntityItemEventArgs.EntityItem.Id;
        this.ToNumbers = new List<ValueWithDisplayName>();
        foreach (var phoneNumber in newSMSFromEntityItemEventArgs.PhoneNumbers)
        {
            var label = phoneNumber.Label;

            if (PELDEBEX.Client.Global.Global.AllowSendSMSToAllPhoneNumbers || phoneNumber.IsSupportSMS)
            {
                // Only trailing colons are removed, so a label "Mobile:" is shown as "Mobile".
                if (label.Contains(":"))
                {
                    label = label.TrimEnd(':');
                }

                string countryCode = phoneNumber.CountryCode;
                if (string.IsNullOrWhiteSpace(countryCode))
                {
                    countryCode = currentCountryCode;
                }

                // If neither the number nor the client has a country code, the number is skipped
                // and never listed.
                if (!string.IsNullOrWhiteSpace(countryCode))
                {
                    // The E.164 string is the stored value; parsing it again yields the parts that
                    // Format needs for the display text, giving "<formatted number>; (Mobile)".
                    var inputNumber = PhoneNumberUtil.ToE164Format(countryCode, phoneNumber.AreaCode, phoneNumber.LocalNumber);
                    var (countryCodeNew, areaCodeNew, localNumberNew, extensionNew) = PhoneNumberUtil.Parse(inputNumber, countryCode);
                    string detailedLabel = $"{PhoneNumberUtil.Format(countryCodeNew, areaCodeNew, localNumberNew, extensionNew)}; ({label})";

                    var valueWithDisplayName = new ValueWithDisplayName
                    {
                        DisplayName = detailedLabel,
                        Value = inputNumber
                    };
                    this.ToNumbers.Add(valueWithDisplayName);
                    // When more than one number is marked default, the last one listed wins.
                    if (phoneNumber.IsDefault)
                    {
                        this.m_selectedNumber = valueWithDisplayName;
                    }
                }
            }
        }

        // With no usable numbers, SelectedNumber stays null.
        if (this.ToNumbers.Count > 0)
        {
            if (this.m_selectedNumber == null)
            {
                this.m_selectedNumber = this.ToNumbers[0];
            }
        }
    }

    /// <summary>
    /// Gets or sets the entity item.
    /// </summary>
    [DataMember]
    public IEntityItem EntityItem { get; set; }

    /// <summary>
    /// Gets or sets the entity id.
    /// </summary>
    [DataMember]
    public Guid EntityId { get; set; }

    /// <summary>
    /// Gets or sets the list of phone numbers
    /// </summary>
    [DataMember]
    public IList<ValueWithDisplayName> ToNumbers { get; set; }

    /// <summary>
    /// Gets or sets the phone number selected
    /// </summary>
    [DataMember]
    public ValueWithDisplayName SelectedNumber
    {
        get => this.m_selectedNumber;
        set => this.SetValue(ref this.m_selectedNumber, value, nameof(this.SelectedNumber));
    }

    /// <summary>
    /// Get the text from entity item
    /// </summary>
    /// <param name="textTemplate">Text template</param>
    /// <returns>Formatted text</returns>
    public string FormatText(string textTemplate)
    {
        return textTemplate.FormatString(this.GetDataFromEntityItem);
    }

    private string GetDataFromEntityItem(string name)
    {
        try
        {
            // A null value becomes an empty string, so a missing value leaves a blank in the text.
            return EntityItem.GetValue(name)?.ToString() ?? "";
        }
        catch (Exception)
        {
            // Any exception from GetValue is replaced by one carrying the localized message that
            // names the tag, and the original exception is not kept.
            throw new ApplicationException(LanguageService.GetString(LanguageID.EntityItemTagParserCannotFindTag, name));
        }
    }
}
