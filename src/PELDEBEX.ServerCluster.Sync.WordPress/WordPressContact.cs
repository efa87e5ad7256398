/*
 * Holds contact data for WordPress sync: name, job and social-profile strings, lists of company
 * and category ids, and email, phone and postal address lists that serialization and the WordPress
 * mapping carry as JSON strings. Beside it sit an id-pair type over long ids, a history variant of
 * that pair adding OriginalId and Operation, and a sync header that adds email addresses and an
 * owner id to LongIdSyncHeader. Every class with its own fields repeats one equality pattern. The
 * typed Equals checks the base first and then its own fields, and Equals(object) requires the
 * exact runtime type. The operators resolve reference and null cases before delegating, and
 * GetHashCode folds the same fields into the base hash by multiplying by 397 and XOR-ing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Sync;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Equality covers sixteen contact fields; the three *String properties are not compared on
    /// their own because their values are computed from the address lists.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressContact : WordPressEntityWithExtension,
        IEquatable<WordPressContact>
    {
        #region Private Fields

        private string _prefix;

        private string _firstName;

        private string _lastName;

        private string _middleName;

        private string _jobTitle;

        private string _website;

        private IList<string> _companyIds;

        private IList<string> _categoryIds;

        private string _facebook;

        private string _twitter;

        private string _skype;

        private string _linkedIn;

        private IList<WordPressEmailAddress> _emailAddresses;

        private IList<WordPressPhoneNumber> _phoneNumbers;

        private IList<WordPressPostAddress> _postAddresses;

        private string _comment;

        #endregion


        #region Constructor(s)

        /// <summary>
        /// Starts all five lists empty so callers can add to them without a null check.
        /// DataContractSerializer creates instances without running constructors, so after
        /// data-contract deserialization a list stays null if neither it nor its string form
        /// appears in the payload.
        /// </summary>
        public WordPressContact()
        {
            CompanyIds = new List<string>();
            CategoryIds = new List<string>();
            EmailAddresses = new List<WordPressEmailAddress>();
            PostAddresses = new List<WordPressPostAddress>();
            PhoneNumbers = new List<WordPressPhoneNumber>();
        }


        #endregion

        #region Mapped Properties

        [WordPressMapping(AdminLabel = "Prefix")]
        [DataMember]
        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }

        [WordPressMapping(AdminLabel = "FirstName")]
        [DataMember]
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }


        [WordPressMapping(AdminLabel = "LastName")]
        [DataMember]
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }


        /// <summary>
        /// MiddleName, JobTitle, Website and the four social-profile properties below carry
        /// DataMember but no WordPressMapping, unlike the nine properties that do carry it.
        /// </summary>
        [DataMember]
        public string MiddleName
        {
            get { return _middleName; }
            set { _middleName = value; }
        }


        [DataMember]
        public string JobTitle {
            get { return _jobTitle; }
            set { _jobTitle = value; }
        }


        [DataMember]
        public string Website {
            get { return _website; }
            set { _website = value; }
        }


        [WordPressMapping(AdminLabel = "CompanyIds")]
        [DataMember]
        public IList<string> CompanyIds
        {
            get { return _companyIds; }
            set { _companyIds = value; }
        }


        [WordPressMapping(AdminLabel = "CategoryIds")]
        [DataMember]
        public IList<string> CategoryIds
        {
            get { return _categoryIds; }
            set { _categoryIds = value; }
        }


        [DataMember]
        public string Facebook
        {
            get { return _facebook; }
            set { _facebook = value; }
        }


        [DataMember]
        public string Twitter
        {
            get { return _twitter; }
            set { _twitter = value; }
        }


        [DataMember]
        public string Skype
        {
            get { return _skype; }
            set { _skype = value; }
        }


        [DataMember]
        public string LinkedIn
        {
            get { return _linkedIn; }
            set { _linkedIn = value; }
        }


        /// <summary>
        /// JsonIgnore keeps Newtonsoft from writing the list directly and it is not a data member,
        /// so the list travels only as EmailAddressString.
        /// </summary>
        [JsonIgnore]
        public IList<WordPressEmailAddress> EmailAddresses
        {
            get { return _emailAddresses; }
            set { _emailAddresses = value; }
        }


        /// <summary>
        /// The getter serializes the current list with ToJson and gives null when the list is null.
        /// The setter parses the JSON into a new list and stores an empty list whenever FromJson
        /// yields null, so EmailAddresses is non-null after any assignment through this property.
        /// Each assignment replaces the list object, so references held to the old list stop
        /// reflecting the contact.
        /// </summary>
        [WordPressMapping(AdminLabel = "EmailAddresses")]
        [DataMember]
        public string EmailAddressString {
            get { return EmailAddresses?.ToJson(); }
            set { EmailAddresses = value.FromJson<List<WordPressEmailAddress>>() ?? new List<WordPressEmailAddress>(); }
        }


        /// <summary>
        /// Same split as EmailAddresses: the list is JSON-ignored and travels as PhoneNumberString.
        /// </summary>
        [JsonIgnore]
        public IList<WordPressPhoneNumber> PhoneNumbers
        {
            get { return _phoneNumbers; }
            set { _phoneNumbers = value; }
        }

        /// <summary>
        /// Same getter and setter rules as EmailAddressString, applied to PhoneNumbers.
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "PhoneNumbers")]
        public string PhoneNumberString {
            get { return PhoneNumbers?.ToJson(); }
            set { PhoneNumbers = value.FromJson<List<WordPressPhoneNumber>>() ?? new List<WordPressPhoneNumber>(); }
        }

        /// <summary>
        /// Same split again, with PostAddressString as the carried form.
        /// </summary>
        [JsonIgnore]
        public IList<WordPressPostAddress> PostAddresses
        {
            get { return _postAddresses; }
            set { _postAddresses = value; }
        }


        /// <summary>
        /// Same rules as EmailAddressString, applied to PostAddresses.
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "PostAddresses")]
        public string PostAddressString {
            get { return PostAddresses?.ToJson(); }
            set { PostAddresses = value.FromJson<List<WordPressPostAddress>>() ?? new List<WordPressPostAddress>(); }
        }


        [DataMember]
        [WordPressMapping(AdminLabel = "Comment")]
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        #endregion

        #region Implementation of IEquatable<WordPressContact>

        public bool Equals(WordPressContact other)
        {
            // Base entity state is compared first; no contact field is read from other unless that
            // comparison passes.
            if (!base.Equals(other)) return false;

            // Strings compare by value with ==; each list goes to EquatableUtils.IsListEqual
            // instead of a reference comparison, and the *String properties are skipped since they
            // derive from the lists compared here.
            return Prefix == other.Prefix
                   && FirstName == other.FirstName
                   && LastName == other.LastName
                   && MiddleName == other.MiddleName
                   && JobTitle == other.JobTitle
                   && Website == other.Website
                   && EquatableUtils.IsListEqual(CompanyIds, other.CompanyIds)
                   && EquatableUtils.IsListEqual(CategoryIds, other.CategoryIds)
                   && Facebook == other.Facebook
                   && Twitter == other.Twitter
                   && Skype == other.Skype
                   && LinkedIn == other.LinkedIn
                   && EquatableUtils.IsListEqual(EmailAddresses, other.EmailAddresses)
                   && EquatableUtils.IsListEqual(PhoneNumbers, other.PhoneNumbers)
                   && EquatableUtils.IsListEqual(PostAddresses, other.PostAddresses)
                   && Comment == other.Comment;
        }


        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Exact type match: an instance of a subclass never equals a plain WordPressContact
            // through this method, even with identical fields.
            if (obj.GetType() != GetType()) return false;
            var otherObj = (WordPressContact) obj;
            return Equals(otherObj);
        }


        public static bool operator ==(WordPressContact obj1, WordPressContact obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // Two nulls are equal because ReferenceEquals(null, null) is true; a single null
            // returns false before Equals is called.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }


        public static bool operator !=(WordPressContact obj1, WordPressContact obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(WordPressContact obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // obj2 == null is a plain reference comparison, since neither operand's static type is
            // WordPressContact and so the operators declared here do not apply.
            if (ReferenceEquals(obj1, null) || obj2 == null) return false;
            return obj1.Equals(obj2);
        }


        public static bool operator !=(WordPressContact obj1, object obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(object obj1, WordPressContact obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || ReferenceEquals(obj2, null)) return false;
            // Equals is called on obj2, which is non-null at this point; obj1 arrives as object,
            // so the Equals(object) override with its exact-type check runs.
            return obj2.Equals(obj1);
        }


        public static bool operator !=(object obj1, WordPressContact obj2)
        {
            return !(obj1 == obj2);
        }


        public override int GetHashCode()
        {
            unchecked
            {
                // unchecked lets the repeated multiply wrap instead of throwing under checked
                // compilation: for example 10,000,000 * 397 = 3,970,000,000 exceeds int.MaxValue
                // and wraps to -324,967,296 before the XOR.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode*397) ^ Prefix.GetObjectHashCode();
                hashCode = (hashCode*397) ^ FirstName.GetObjectHashCode();
                hashCode = (hashCode*397) ^ LastName.GetObjectHashCode();
                hashCode = (hashCode*397) ^ MiddleName.GetObjectHashCode();
                hashCode = (hashCode*397) ^ JobTitle.GetObjectHashCode();
                hashCode = (hashCode*397) ^ Website.GetObjectHashCode();
                // List fields go through GetListHashCode and scalar fields through
                // GetObjectHashCode. The sixteen fields mixed in are exactly those Equals
                // compares, in the same order, so a field added to Equals needs a matching line
                // here for equal contacts to keep equal hashes.
                hashCode = (hashCode*397) ^ CompanyIds.GetListHashCode();
                hashCode = (hashCode*397) ^ CategoryIds.GetListHashCode();
                hashCode = (hashCode*397) ^ Facebook.GetObjectHashCode();
                hashCode = (hashCode*397) ^ Twitter.GetObjectHashCode();
                hashCode = (hashCode*397) ^ Skype.GetObjectHashCode();
                hashCode = (hashCode*397) ^ LinkedIn.GetObjectHashCode();
                hashCode = (hashCode*397) ^ EmailAddresses.GetListHashCode();
                hashCode = (hashCode*397) ^ PhoneNumbers.GetListHashCode();
                hashCode = (hashCode*397) ^ PostAddresses.GetListHashCode();
                hashCode = (hashCode*397) ^ Comment.GetObjectHashCode();

                return hashCode;
            }
        }

        #endregion
    }

    /// <summary>
    /// Adds no members; it gives HeaderIdPair&lt;long&gt; a contact-specific type carrying the Item
    /// attribute and the data contract.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("WordPressContactHeaderPair", false)]
    public class WordPressContactHeaderPair : HeaderIdPair<long>
    {
    }

    /// <summary>
    /// History form of the pair: equal through Equals(object) only when the runtime types are
    /// identical and the pair state, OriginalId and Operation all match.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressContactHeaderPairHistory : WordPressContactHeaderPair, IHistoryBase
    {
        #region Private Fields

        private Guid _originalId;

        private AccessOperation _operation;

        #endregion

        #region Implementation of IHistoryBase

        [DataMember]
        public Guid OriginalId
        {
            get { return _originalId; }
            set { _originalId = value; }
        }


        [DataMember]
        public AccessOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        #endregion

        #region Equality

        public bool Equals(WordPressContactHeaderPairHistory other)
        {
            // base.Equals compares the pair state first; the history fields follow only when it
            // matches.
            if (!base.Equals(other)) return false;

            return OriginalId == other.OriginalId
                   && Operation == other.Operation;
        }


        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Exact type check, so a plain WordPressContactHeaderPair with the same ids does not
            // equal a history entry here.
            if (obj.GetType() != GetType()) return false;
            var otherObj = (WordPressContactHeaderPairHistory) obj;
            return Equals(otherObj);
        }


        public static bool operator ==(WordPressContactHeaderPairHistory obj1, WordPressContactHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }


        public static bool operator !=(WordPressContactHeaderPairHistory obj1, WordPressContactHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(WordPressContactHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || obj2 == null) return false;
            return obj1.Equals(obj2);
        }


        public static bool operator !=(WordPressContactHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(object obj1, WordPressContactHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || ReferenceEquals(obj2, null)) return false;
            return obj2.Equals(obj1);
        }


        public static bool operator !=(object obj1, WordPressContactHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }


        public override int GetHashCode()
        {
            unchecked
            {
                // Same 397 multiply-and-XOR chain: base hash, then OriginalId, then Operation.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode*397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode*397) ^ Operation.GetHashCode();

                return hashCode;
            }
        }

        #endregion
    }

    /// <summary>
    /// Sync header for a contact: the base LongIdSyncHeader state plus the contact's email
    /// addresses and an owner id, all taking part in equality and hashing.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressContactSyncHeader : LongIdSyncHeader
    {
        #region Private Fields

        /// <summary>
        /// No constructor sets this list, so it is null until assigned; Equals and GetHashCode pass
        /// it as-is to EquatableUtils.IsListEqual and GetListHashCode.
        /// </summary>
        private IList<string> _emailAddresses;

        private Guid _ownerId;

        #endregion

        #region Implementation of ISyncHeader

        [DataMember]
        public IList<string> EmailAddresses
        {
            get { return _emailAddresses; }
            set { _emailAddresses = value; }
        }


        [DataMember]
        public Guid OwnerId
        {
            get { return _ownerId; }
            set { _ownerId = value; }
        }


        public bool Equals(WordPressContactSyncHeader other)
        {
            if (!base.Equals(other)) return false;

            // Base header state first, then the email list via IsListEqual, then OwnerId by Guid
            // value.
            return EquatableUtils.IsListEqual(EmailAddresses, other.EmailAddresses)
                   && OwnerId == other.OwnerId;
        }


        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // The exact runtime type is confirmed before the cast, so the cast cannot throw.
            if (obj.GetType() != GetType()) return false;
            var otherObj = (WordPressContactSyncHeader) obj;
            return Equals(otherObj);
        }


        public static bool operator ==(WordPressContactSyncHeader obj1, WordPressContactSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // Two nulls compare equal; a single null returns false before Equals runs.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }


        public static bool operator !=(WordPressContactSyncHeader obj1, WordPressContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(WordPressContactSyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || obj2 == null) return false;
            return obj1.Equals(obj2);
        }


        public static bool operator !=(WordPressContactSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(object obj1, WordPressContactSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || ReferenceEquals(obj2, null)) return false;
            return obj2.Equals(obj1);
        }


        public static bool operator !=(object obj1, WordPressContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }


        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                // Hash order matches Equals: base hash, then EmailAddresses, then OwnerId, each
                // step multiplying by 397 and XOR-ing.
                hashCode = (hashCode*397) ^ EmailAddresses.GetListHashCode();
                hashCode = (hashCode*397) ^ OwnerId.GetHashCode();

                return hashCode;
            }
        }

        #endregion
    }
}
