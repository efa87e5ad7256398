/*
 * Carries the name parts and e-mail addresses of a contact beside the shared header fields, as
 * plain serializable properties. The constructor starts the address list empty, so it can be added
 * to at once.
 */
namespace PELDEBEX.Client.Outlook;

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>
/// This is the header information about a <see cref="OutlookContact"/>.
/// </summary>
[Serializable]
[DataContract]
public class OutlookContactHeader : OutlookEntryHeader
{
    #region Private Fields

    private string firstName;
    private string lastName;
    private string middleName;
    private IList<string> emailAddresses;

    #endregion

    #region Constructor

    /// <summary>
    /// Initialize a new instance of OutlookContactHeader.
    /// </summary>
    public OutlookContactHeader()
    {
        this.EmailAddresses = new List<string>();
    }

    #endregion

    #region Public Properties

    [DataMember]
    public string FirstName
    {
        get { return this.firstName; }
        set { this.firstName = value; }
    }

    [DataMember]
    public string LastName
    {
        get { return this.lastName; }
        set { this.lastName = value; }
    }

    [DataMember]
    public string MiddleName
    {
        get { return this.middleName; }
        set { this.middleName = value; }
    }

    /// <summary>
    /// Plain strings only, without the labels that OutlookContact keeps; the getter returns the
    /// stored list itself and the setter accepts null.
    /// </summary>
    [DataMember]
    public IList<string> EmailAddresses
    {
        get { return this.emailAddresses; }
        set { this.emailAddresses = value; }
    }

    #endregion
}
