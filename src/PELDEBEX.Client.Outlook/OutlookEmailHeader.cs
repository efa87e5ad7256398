/*
 * Adds a message id and a subject to the shared header fields for an e-mail, as two plain
 * serializable string properties with no checks; both start out null.
 */
namespace PELDEBEX.Client.Outlook;

using System;
using System.Runtime.Serialization;

/// <summary>
/// This is the header information about a <see cref="OutlookEmail"/>.
/// </summary>
[Serializable]
[DataContract]
public class OutlookEmailHeader : OutlookEntryHeader
{
    #region Private Fields

    private string messageId;
    private string subject;

    #endregion

    #region Public Properties

    [DataMember]
    public string MessageId
    {
        get { return this.messageId; }
        set { this.messageId = value; }
    }

    [DataMember]
    public string Subject
    {
        get { return this.subject; }
        set { this.subject = value; }
    }

    #endregion
}
