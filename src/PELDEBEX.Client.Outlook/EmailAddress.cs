/*
 * Holds one labeled e-mail address as two independent strings, both serialized as data members.
 * Nothing checks the address format or ties the label to it, and both start out null.
 */
namespace PELDEBEX.Client.Outlook;

using System;
using System.Runtime.Serialization;

[Serializable]
[DataContract]
public class EmailAddress
{
    #region Private Fields

    private string label;
    private string emailAddr;

    #endregion

    #region Constructor

    /// <summary>
    /// Initialize a new instance of EmailAddress.
    /// </summary>
    public EmailAddress()
    {

    }

    #endregion

    #region Public Properties

    [DataMember]
    public string Label
    {
        get { return this.label; }
        set { this.label = value; }
    }

    [DataMember]
    public string EmailAddr
    {
        get { return this.emailAddr; }
        set { this.emailAddr = value; }
    }

    #endregion
}
