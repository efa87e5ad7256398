/*
 * Builds the list of sender numbers for a picker and preselects one. Each raw number is kept as
 * the value, and its display name is formatted against the client's current country code. The
 * number the user marks as default is preselected, and the first number is used when none is
 * marked. SelectedSMSNumber then tracks the user's choice through SetValue.
 */
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel;

/// <summary>
/// ViewModel for CtrlSMSFrom
/// </summary>
[System.Serializable]
public class CtrlSMSFromViewModel : ViewModelBase
{
    private ValueWithDisplayName m_selectedSMSNumber;
    private readonly IList<ValueWithDisplayName> m_smsNumbers;

    /// <summary>
    /// Initializes a new instance of the class
    /// </summary>
    public CtrlSMSFromViewModel(IList<UserSMSNumber> userSMSNumbers)
    {
        this.m_smsNumbers = new List<ValueWithDisplayName>();
        var numberNotFormattedList = userSMSNumbers.Select(m => m.SMSNumber).ToList();
        var userSMSNumber = userSMSNumbers.FirstOrDefault(m => m.IsDefaultForUser);
        // Falls back to the first number only when no number is marked default; with an empty
        // input, userSMSNumber stays null.
        if (userSMSNumber == null && userSMSNumbers.Count > 0)
        {
            userSMSNumber = userSMSNumbers[0];
        }
        // SMSNumbers keeps the input order, so index 0 matches userSMSNumbers[0].
        foreach (var numberNotFormatted in numberNotFormattedList)
        {
            var (countryCode, areaCode, localNumber, extension) = PhoneNumberUtil.Parse(numberNotFormatted, PELDEBEX.Client.Global.Global.CurrentCountryCode);
            var numberFormatted = PhoneNumberUtil.Format(countryCode, areaCode, localNumber, extension);
            var valueWithDisplayName = new ValueWithDisplayName
            {
                DisplayName = numberFormatted,
                Value = numberNotFormatted
            };
            this.SMSNumbers.Add(valueWithDisplayName);
            // Matching compares raw strings, not formatted ones. If several entries equal the
            // default number, the last of them ends up selected.
            if (numberNotFormatted.EqualsInvariant(userSMSNumber?.SMSNumber))
            {
                this.m_selectedSMSNumber = valueWithDisplayName;
            }
        }
    }

    /// <summary>
    /// Gets SMSNumbers
    /// </summary>
    public IList<ValueWithDisplayName> SMSNumbers => this.m_smsNumbers;

    /// <summary>
    /// Gets or sets SelectedSMSNumber
    /// </summary>
    public ValueWithDisplayName SelectedSMSNumber
    {
        get => this.m_selectedSMSNumber;
        set => this.SetValue(ref this.m_selectedSMSNumber, value, nameof(this.SelectedSMSNumber));
    }
}
