namespace PELDEBEX.Client.Outlook;

using System;
using System.Runtime.Serialization;

/// <summary>
/// This is the data structure for a category in the Outlook mailbox.
/// </summary>
[Serializable]
[DataContract]
public class OutlookCategory : OutlookEntry
{
    #region Private Fields

    /// <summary>
    /// Only the name and colour are carried; id, folder, deletion and change date come from the
    /// base entry.
    /// </summary>
    private string name;
    private OutlookCategoryColor color;

    #endregion

    #region Constructor

    /// <summary>
    /// Initialize a new instance of OutlookCategory.
    /// </summary>
    public OutlookCategory()
    {
    }

    #endregion

    #region Public Properties

    [DataMember]
    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }

    [DataMember]
    public OutlookCategoryColor Color
    {
        get { return this.color; }
        set { this.color = value; }
    }

    #endregion
}
