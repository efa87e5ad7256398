namespace PELDEBEX.Client.Outlook;

using System;
using System.Runtime.Serialization;

/// <summary>
/// This is the data structure for an email in the Outlook mailbox.
/// </summary>
[Serializable]
[DataContract]
public class OutlookEmail : OutlookEntry
{
    #region Private Fields

    /// <summary>
    /// The body travels inline as text; FileId holds a separate file id alongside it.
    /// </summary>
    private string body;
    private string subject;
    private string fileId;
    private bool requireAttachmentFix;

    #endregion

    #region Constructor

    /// <summary>
    /// Initialize a new instance of OutlookEmail.
    /// </summary>
    public OutlookEmail()
    {
    }

    #endregion

    #region Public Properties

    [DataMember]
    public string Body
    {
        get { return this.body; }
        set { this.body = value; }
    }

    [DataMember]
    public string Subject
    {
        get { return this.subject; }
        set { this.subject = value; }
    }

    [DataMember]
    public string FileId
    {
        get { return this.fileId; }
        set { this.fileId = value; }
    }

    /// <summary>
    /// Indicate whether this email needs to be processed in attachment fix.
    /// </summary>
    [DataMember]
    public bool RequireAttachmentFix
    {
        get { return this.requireAttachmentFix; }
        set { this.requireAttachmentFix = value; }
    }

    #endregion
}
