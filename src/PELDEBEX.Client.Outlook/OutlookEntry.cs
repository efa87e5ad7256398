/*
 * Holds the fields that OutlookCalendar, OutlookContact and the other item classes inherit (id,
 * folder id, deleted flag and last-modified time) as serializable properties with no logic.
 * OutlookEntryHeader repeats the same four fields but is a separate type, neither a base nor a
 * subclass of this one.
 */
namespace PELDEBEX.Client.Outlook;

using System;
using System.Runtime.Serialization;
using PELDEBEX.Client.Outlook.Model;

[Serializable]
[DataContract]
public class OutlookEntry
{
    #region Private Fields

    private OutlookEntryId id;
    private string folderId;
    private bool isDeleted;
    private DateTime lastModified;

    #endregion

    #region Constructor

    /// <summary>
    /// Initialize a new instance of OutlookEntry.
    /// </summary>
    public OutlookEntry()
    {

    }

    #endregion

    #region Public Properties

    [DataMember]
    public OutlookEntryId Id
    {
        get { return this.id; }
        set { this.id = value; }
    }

    [DataMember]
    public string FolderId
    {
        get { return this.folderId; }
        set { this.folderId = value; }
    }

    [DataMember]
    public bool IsDeleted
    {
        get { return this.isDeleted; }
        set { this.isDeleted = value; }
    }

    /// <summary>
    /// Defaults to DateTime.MinValue until assigned.
    /// </summary>
    [DataMember]
    public DateTime LastModified
    {
        get { return this.lastModified; }
        set { this.lastModified = value; }
    }

    #endregion
}
