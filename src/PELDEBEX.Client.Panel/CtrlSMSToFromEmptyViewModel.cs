using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel;

/// <summary>
/// ViewModel for CtrlSMSToFromEmpty
/// </summary>
[System.Serializable]
[DataContract]
public class CtrlSMSToFromEmptyViewModel : ViewModelBase
{
    private string m_toNumber;

    /// <summary>
    /// Initializes a new instance of the class
    /// </summary>
    public CtrlSMSToFromEmptyViewModel()
    {
        this.m_toNumber = "";
    }

    /// <summary>
    /// Gets or sets the message to be sent to. It is like a phone number
    /// </summary>
    [DataMember]
    public string ToNumber
    {
        get => this.m_toNumber;
        set => this.SetValue(ref this.m_toNumber, value, nameof(this.ToNumber));
    }

    /// <summary>
    /// Format the entered ToNumber automatically adding the country code and formatting phone number in international form
    /// </summary>
    public void Format()
    {
        // Blank input is left unchanged.
        if (string.IsNullOrWhiteSpace(this.ToNumber)) return;
        // A leading "+" marks the number as already international, so it is not parsed again.
        if (this.ToNumber.StartsWith("+")) return;
        var (countryCode, areaCode, localNumber, _) = PhoneNumberUtil.Parse(this.ToNumber, PELDEBEX.Client.Global.Global.CurrentCountryCode);
        // When parsing finds no country code, the client's current country code is used.
        if (string.IsNullOrWhiteSpace(countryCode))
        {
            countryCode = PELDEBEX.Client.Global.Global.CurrentCountryCode;
        }
        this.ToNumber = PhoneNumberUtil.ToE164Format(countryCode, areaCode, localNumber);
    }
}
