namespace PELDEBEX.Client.Outlook;

using System;
using System.Runtime.Serialization;
using PELDEBEX.Client.Outlook.Model;

/// <summary>
/// Holds the same four members as OutlookEntry but does not derive from it, so a change to one must
/// be copied to the other by hand.
/// </summary>
[Serializable]
[DataContract]
public class OutlookEntryHeader
{
    #region Private Fields

    private OutlookEntryId id;
    private string folderId;
    private bool isDeleted;
    private DateTime lastModified;

    #endregion

    #region Constructor

    /// <summary>
    /// Initialize a new instance of OutlookEntryHeader.
    /// </summary>
    public OutlookEntryHeader()
    {

    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Id of this entry.
    /// </summary>
    [DataMember]
    public OutlookEntryId Id
    {
        get { return this.id; }
        set { this.id = value; }
    }

    /// <summary>
    /// Id of the folder where this entry resides.
    /// </summary>
    [DataMember]
    public string FolderId
    {
        get { return this.folderId; }
        set { this.folderId = value; }
    }

    /// <summary>
    /// Indicates whether this entry was deleted before.
    /// </summary>
    [DataMember]
    public bool IsDeleted
    {
        get { return this.isDeleted; }
        set { this.isDeleted = value; }
    }

    /// <summary>
    /// Defaults to DateTime.MinValue when it is never set.
    /// </summary>
    [DataMember]
    public DateTime LastModified
    {
        get { return this.lastModified; }
        set { this.lastModified = value; }
    }

    #endregion
}
