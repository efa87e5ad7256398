/*
 * ContactOwner is one flat record that holds a contact's identity, name, social handles, emails
 * and a single postal address, along with owner and status flags. It is filled in one of three
 * ways: the Contact constructor, the DataContract members, or the custom binary format.
 * WriteDataTo and SetDataFrom must handle the same fields in the same order with matching types.
 * The stream carries no field names, so a reader finds each value by its position alone.
 * UserEntityType is computed from ContactSystemId and is not stored, and ToString builds a display
 * name from the two name parts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Text;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Plain property bag with no validation: every setter accepts any value, including null
    /// strings and default Guids and dates.
    /// </summary>
    [Serializable]
    [DataContract]
    [BinaryClass]
    [Item]
    public class ContactOwner : CloneableObject<ContactOwner>, ICustomBinarySerializable
    {
        /// <summary>
        /// Never-browsable backing fields keep the debugger view down to the public properties, so
        /// each value is not shown twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid contactId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid contactSystemId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isDisabled;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string email;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IList<EmailAddress> emailAddresses;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string facebook;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string firstName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string googlePlus;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string website;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string lastName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string linkedIn;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid ownerId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string skype;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string twitter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid postAddressId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isDefault;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string street;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string city;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string province;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string postalCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string country;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string label;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string additional;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string fullAddress;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime dateAdded;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isPurchased;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool prohibited;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal priority;
        /// <summary>
        /// Left at default(DateTime) unless it is set explicitly or read from a stream, since the
        /// Contact constructor does not copy it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime birthday;

        /// <summary>
        /// Starts EmailAddresses as an empty list so callers can add to it at once. The setter and
        /// SetDataFrom can still replace it, with null if that is what they are given.
        /// </summary>
        public ContactOwner()
        {
            EmailAddresses=new List<EmailAddress>();
        }

        /// <summary>
        /// Copies only identity, name, owner, status, homepage, creation time and priority from the
        /// contact. ContactSystemId, emails, social handles, address and Birthday keep their
        /// defaults. Because ContactSystemId stays Guid.Empty, an instance built this way reports
        /// UserEntityType.Customer until that id is set. A null contact throws on the first member
        /// access.
        /// </summary>
        public ContactOwner(Contact contact):this()
        {
            ContactId = contact.Id;
            FirstName = contact.FirstName;
            LastName = contact.LastName;
            IsDisabled = contact.IsDisabled;
            OwnerId = contact.OwnerId;
            // Homepage on the contact becomes Website here.
            Website = contact.Homepage;
            // CreatedOn becomes DateAdded, which matches the CreatedOn field name on that
            // property.
            DateAdded = contact.CreatedOn;
            Priority = contact.Priority;
            IsPurchased = contact.IsPurchased;
            Prohibited = contact.Prohibited;
        }

        /// <summary>
        /// The Field name differs from the property name here, as it does on EmailAddress (Email),
        /// Province (Region), PostalCode (Zip) and DateAdded (CreatedOn). Keep both names as they
        /// are when renaming.
        /// </summary>
        [DataMember]
        [Field("Id")]
        public Guid ContactId
        {
            get { return contactId; }
            set { contactId = value; }
        }

        [DataMember]
        [Field("ContactSystemId")]
        public Guid ContactSystemId
        {
            get { return contactSystemId; }
            set { contactSystemId = value; }
        }

        [DataMember]
        [Field("IsDisabled")]
        public bool IsDisabled
        {
            get { return isDisabled; }
            set { isDisabled = value; }
        }

        /// <summary>
        /// Single email string backed by the field email. It is distinct from the EmailAddresses
        /// list below.
        /// </summary>
        [DataMember]
        [Field("Email")]
        public string EmailAddress
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// Unlike the scalar properties, this one has no Field attribute, so it is not tied to a
        /// mapped name.
        /// </summary>
        [DataMember]
        public IList<EmailAddress> EmailAddresses
        {
            get { return emailAddresses; }
            set { emailAddresses = value; }
        }

        [DataMember]
        [Field("Facebook")]
        public string Facebook
        {
            get { return facebook; }
            set { facebook = value; }
        }

        [DataMember]
        [Field("FirstName")]
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        [DataMember]
        [Field("GooglePlus")]
        public string GooglePlus
        {
            get { return googlePlus; }
            set { googlePlus = value; }
        }

        [DataMember]
        [Field("Website")]
        public string Website
        {
            get { return website; }
            set { website = value; }
        }

        [DataMember]
        [Field("LastName")]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        [DataMember]
        [Field("LinkedIn")]
        public string LinkedIn
        {
            get { return linkedIn; }
            set { linkedIn = value; }
        }

        [DataMember]
        [Field("OwnerId")]
        public Guid OwnerId
        {
            get { return ownerId; }
            set { ownerId = value; }
        }

        [DataMember]
        [Field("Skype")]
        public string Skype
        {
            get { return skype; }
            set { skype = value; }
        }

        [DataMember]
        [Field("Twitter")]
        public string Twitter
        {
            get { return twitter; }
            set { twitter = value; }
        }

        [DataMember]
        [Field("PostAddressId")]
        public Guid PostAddressId
        {
            get { return postAddressId; }
            set { postAddressId = value; }
        }

        [DataMember]
        [Field("IsDefault")]
        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }

        [DataMember]
        [Field("Street")]
        public string Street
        {
            get { return street; }
            set { street = value; }
        }

        [DataMember]
        [Field("City")]
        public string City
        {
            get { return city; }
            set { city = value; }
        }

        [DataMember]
        [Field("Region")]
        public string Province
        {
            get { return province; }
            set { province = value; }
        }

        [DataMember]
        [Field("Zip")]
        public string PostalCode
        {
            get { return postalCode; }
            set { postalCode = value; }
        }

        [DataMember]
        [Field("Country")]
        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        [DataMember]
        [Field("Label")]
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        [DataMember]
        [Field("Additional")]
        public string Additional
        {
            get { return additional; }
            set { additional = value; }
        }

        [DataMember]
        [Field("FullAddress")]
        public string FullAddress
        {
            get { return fullAddress; }
            set { fullAddress = value; }
        }

        [DataMember]
        [Field("CreatedOn")]
        public DateTime DateAdded
        {
            get { return dateAdded; }
            set { dateAdded = value; }
        }

        [DataMember]
        [Field("IsPurchased")]
        public bool IsPurchased
        {
            get { return isPurchased; }
            set { isPurchased = value; }
        }

        [DataMember]
        [Field("Prohibited")]
        public bool Prohibited
        {
            get { return prohibited; }
            set { prohibited = value; }
        }

        [DataMember]
        [Field("Priority")]
        public decimal Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        [DataMember]
        [Field("Birthday")]
        public DateTime Birthday
        {
            get { return birthday; }
            set { birthday = value; }
        }
        /// <summary>
        /// Get-only and derived. When ContactSystemId is Guid.Empty the result is Customer, and for
        /// any other id it is Contact. It is not written by WriteDataTo, so after SetDataFrom it
        /// follows the ContactSystemId that was read.
        /// </summary>
        [DataMember]
        public UserEntityType UserEntityType
        {
            get { return ContactSystemId == Guid.Empty ? UserEntityType.Customer : UserEntityType.Contact; }
        }

        /// <summary>
        /// Joins the non-empty name parts with one space. "Ann" and "Lee" give "Ann Lee". "Ann"
        /// with a null LastName gives "Ann". A null FirstName with "Lee" gives "Lee" with no
        /// leading space, because the builder is still empty. Two empty names give "".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(this.FirstName))
                sb.Append(this.FirstName);

            if (!string.IsNullOrEmpty(this.LastName))
            {
                // The separator is added only when FirstName already produced text, which avoids a
                // stray leading space.
                if (sb.Length > 0)
                    sb.Append(' ');

                sb.Append(this.LastName);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes every stored field in a fixed order that SetDataFrom reads back one by one.
        /// Website comes after FullAddress, not in declaration order, and it must stay there on
        /// both sides. A new field needs a matching write and read at the same position. Streams
        /// written before such a change would then be read out of step.
        /// </summary>
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.Write(this.ContactId);
            writer.Write(this.ContactSystemId);
            writer.Write(this.IsDisabled);
            writer.Write(this.EmailAddress);
            // The list is written through the writer's list overload, and SetDataFrom reads it
            // back with ReadList<EmailAddress>.
            writer.Write(this.EmailAddresses);
            writer.Write(this.Facebook);
            writer.Write(this.FirstName);
            writer.Write(this.GooglePlus);
            writer.Write(this.LastName);
            writer.Write(this.LinkedIn);
            writer.Write(this.OwnerId);
            writer.Write(this.Skype);
            writer.Write(this.Twitter);
            writer.Write(this.PostAddressId);
            writer.Write(this.IsDefault);
            writer.Write(this.Street);
            writer.Write(this.City);
            writer.Write(this.Province);
            writer.Write(this.PostalCode);
            writer.Write(this.Country);
            writer.Write(this.Label);
            writer.Write(this.Additional);
            writer.Write(this.FullAddress);
            writer.Write(this.Website);
            writer.Write(this.DateAdded);
            writer.Write(this.IsPurchased);
            writer.Write(this.Prohibited);
            writer.Write(this.Priority);
            writer.Write(this.Birthday);
        }

        /// <summary>
        /// Reads the fields in exactly the order WriteDataTo wrote them. Each Read call must match
        /// the type of the Write at the same position, for example ReadGuid for a Guid and
        /// ReadDecimal for Priority. A mismatch shifts every later value. It overwrites all stored
        /// fields, including the list created by the constructor.
        /// </summary>
        public void SetDataFrom(CustomBinaryReader reader)
        {
            this.ContactId = reader.ReadGuid();
            this.ContactSystemId = reader.ReadGuid();
            this.IsDisabled = reader.ReadBoolean();
            this.EmailAddress = reader.ReadString();
            // Replaces the constructor's empty list with whatever ReadList returns.
            this.EmailAddresses = reader.ReadList<EmailAddress>();
            this.Facebook = reader.ReadString();
            this.FirstName = reader.ReadString();
            this.GooglePlus = reader.ReadString();
            this.LastName = reader.ReadString();
            this.LinkedIn = reader.ReadString();
            this.OwnerId = reader.ReadGuid();
            this.Skype = reader.ReadString();
            this.Twitter = reader.ReadString();
            this.PostAddressId = reader.ReadGuid();
            this.IsDefault = reader.ReadBoolean();
            this.Street = reader.ReadString();
            this.City = reader.ReadString();
            this.Province = reader.ReadString();
            this.PostalCode = reader.ReadString();
            this.Country = reader.ReadString();
            this.Label = reader.ReadString();
            this.Additional = reader.ReadString();
            this.FullAddress = reader.ReadString();
            // Website is read here to mirror its late position in WriteDataTo, not next to the
            // other contact links.
            this.Website = reader.ReadString();
            this.DateAdded = reader.ReadDateTime();
            this.IsPurchased = reader.ReadBoolean();
            this.Prohibited = reader.ReadBoolean();
            this.Priority = reader.ReadDecimal();
            // Birthday is last in both methods, so it is the final value taken from the stream for
            // this object.
            this.Birthday = reader.ReadDateTime();
        }
    }
}
