namespace PELDEBEX.Client.Outlook;

using System;
using System.Runtime.Serialization;

/// <summary>
/// This is the header information about a <see cref="OutlookCategory"/>.
/// </summary>
[Serializable]
[DataContract]
public class OutlookCategoryHeader : OutlookEntryHeader
{
    #region Private Fields

    /// <summary>
    /// Only the name is carried in the header, so a client needs the full category to know its
    /// colour.
    /// </summary>
    private string name;

    #endregion

    #region Public Properties

    [DataMember]
    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }

    #endregion
}
