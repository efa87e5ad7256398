/*
 * Holds one contact as serializable properties over the shared entry fields; all but one simply
 * store their backing field. CompanyName is the exception: it is a computed view over the
 * CompanyNames list, joining on read and splitting on write. Because it has no DataMember
 * attribute, only CompanyNames travels in serialized data. The constructor gives every collection
 * an empty list, so a new contact can be filled directly.
 */
namespace PELDEBEX.Client.Outlook;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

[Serializable]
[DataContract]
public class OutlookContact : OutlookEntry
{
    #region Private Fields

    private string firstName;
    private string lastName;
    private string middleName;
    private IList<EmailAddress> emailAddresses;
    private DateTime birthday;
    private DateTime anniversary;
    private string spouse;
    private string department;
    private string managerName;
    private string officeLocation;
    private string assistantName;
    private string profession;
    private string nickName;
    private string suffix;
    private IList<String> companyNames;
    private IList<string> categoryNames;
    private string jobTitle;
    private string title;
    private string webPage;
    private string body;
    private IList<OutlookPhone> phoneNumbers;
    private IList<OutlookAddress> addresses;
    /// <summary>
    /// Each element is a byte array stored by reference, so changing the list or an array from
    /// outside alters this contact.
    /// </summary>
    private IList<byte[]> photos;

    #endregion

    #region Constructor

    /// <summary>
    /// Initialize a new instance of OutlookContact.
    /// </summary>
    public OutlookContact()
    {
        // A data contract serializer does not run constructors, so deserialized contacts may still
        // have null lists wherever the data omitted them; CompanyName's getter guards against that
        // case.
        this.EmailAddresses = new List<EmailAddress>();
        this.PhoneNumbers = new List<OutlookPhone>();
        this.Addresses = new List<OutlookAddress>();
        this.CompanyNames = new List<string>();
        this.CategoryNames = new List<string>();
        this.Photos = new List<byte[]>();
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
    /// Each element pairs a label with an address, whereas OutlookContactHeader keeps addresses
    /// only as plain strings.
    /// </summary>
    [DataMember]
    public IList<EmailAddress> EmailAddresses
    {
        get { return this.emailAddresses; }
        set { this.emailAddresses = value; }
    }

    /// <summary>
    /// Not a data member, so it is left out of data contract serialization; reading or writing it
    /// goes straight to CompanyNames, and assigning it replaces that list with a new one.
    /// </summary>
    public string CompanyName
    {
        get
        {
            // Joins with a semicolon and a space, so ["A", "B"] gives "A; B"; a null list and an
            // empty list both give an empty string.
            return string.Join("; ", this.CompanyNames ?? new List<string>());
        }

        set
        {
            // Splits on ';' and trims each name, so "A; B" becomes "A" and "B", and reading
            // and writing it again gives the same names; a null value gives an empty list.
            this.CompanyNames = value?.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)?.Select(s => s.Trim()).ToList() ?? new List<string>();
        }
    }

    /// <summary>
    /// A value type with no unset marker: a contact without a birthday keeps DateTime.MinValue, and
    /// the same holds for Anniversary.
    /// </summary>
    [DataMember]
    public DateTime Birthday
    {
        get { return this.birthday; }
        set { this.birthday = value; }
    }

    [DataMember]
    public DateTime Anniversary
    {
        get { return this.anniversary; }
        set { this.anniversary = value; }
    }

    [DataMember]
    public string Spouse
    {
        get { return this.spouse; }
        set { this.spouse = value; }
    }

    [DataMember]
    public string Department
    {
        get { return this.department; }
        set { this.department = value; }
    }

    [DataMember]
    public string ManagerName
    {
        get { return this.managerName; }
        set { this.managerName = value; }
    }

    [DataMember]
    public string OfficeLocation
    {
        get { return this.officeLocation; }
        set { this.officeLocation = value; }
    }

    [DataMember]
    public string AssistantName
    {
        get { return this.assistantName; }
        set { this.assistantName = value; }
    }

    [DataMember]
    public string Profession
    {
        get { return this.profession; }
        set { this.profession = value; }
    }

    [DataMember]
    public string NickName
    {
        get { return this.nickName; }
        set { this.nickName = value; }
    }

    [DataMember]
    public string Suffix
    {
        get { return this.suffix; }
        set { this.suffix = value; }
    }

    /// <summary>
    /// Backing store for CompanyName; writing CompanyName replaces this list, while changes made to
    /// the list show up in CompanyName on the next read.
    /// </summary>
    [DataMember]
    public IList<string> CompanyNames
    {
        get { return this.companyNames; }
        set { this.companyNames = value; }
    }

    [DataMember]
    public IList<string> CategoryNames
    {
        get { return this.categoryNames; }
        set { this.categoryNames = value; }
    }

    [DataMember]
    public string JobTitle
    {
        get { return this.jobTitle; }
        set { this.jobTitle = value; }
    }

    [DataMember]
    public string Title
    {
        get { return this.title; }
        set { this.title = value; }
    }

    [DataMember]
    public string Webpage
    {
        get { return this.webPage; }
        set { this.webPage = value; }
    }

    [DataMember]
    public string Body
    {
        get { return this.body; }
        set { this.body = value; }
    }

    [DataMember]
    public IList<OutlookPhone> PhoneNumbers
    {
        get { return this.phoneNumbers; }
        set { this.phoneNumbers = value; }
    }

    [DataMember]
    public IList<OutlookAddress> Addresses
    {
        get { return this.addresses; }
        set { this.addresses = value; }
    }

    [DataMember]
    public IList<byte[]> Photos
    {
        get { return this.photos; }
        set { this.photos = value; }
    }

    #endregion
}
