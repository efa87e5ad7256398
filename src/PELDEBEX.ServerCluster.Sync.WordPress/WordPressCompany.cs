/*
 * Carries a company record exchanged with WordPress: name, website, category ids, social handles,
 * a comment, and lists of email addresses, phone numbers and post addresses. Each of the three
 * address lists has a JSON string twin. The lists are skipped by serialization, while the strings
 * are data members and carry the WordPressMapping labels, so both serialized data and mapped
 * fields see the lists only as JSON text. Reading a string serializes the current list and writing
 * one replaces it, so both views share one backing field. Equality and hashing cover the base data
 * and every stored field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using Newtonsoft.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressCompany : WordPressEntityWithExtension, IEquatable<WordPressCompany>
    {
        private string _companyName;
        private string _website;
        /// <summary>
        /// Category ids are kept as strings. The list is compared and hashed through EquatableUtils
        /// rather than by reference.
        /// </summary>
        private IList<string> _categoryIds;

        /// <summary>
        /// The four social handles are data members but carry no WordPressMapping label, unlike the
        /// other scalar properties here.
        /// </summary>
        private string _facebook;
        private string _twitter;
        private string _skype;
        private string _linkedIn;

        /// <summary>
        /// These lists back both the typed list properties and their JSON string forms.
        /// </summary>
        private IList<WordPressEmailAddress> _emailAddresses;
        private IList<WordPressPhoneNumber> _phoneNumbers;
        private IList<WordPressPostAddress> _postAddresses;
        
        private string _comment;
        
        /// <summary>
        /// Starting every list empty lets callers add items at once, and lets the string getters
        /// serialize an empty list instead of returning null for a new object. Data-contract
        /// deserialization creates objects without running constructors, so after it the lists hold
        /// only what the serialized members assign.
        /// </summary>
        public WordPressCompany()
        {
            this.CategoryIds = new List<string>();
            this.EmailAddresses = new List<WordPressEmailAddress>();
            this.PhoneNumbers = new List<WordPressPhoneNumber>();
            this.PostAddresses = new List<WordPressPostAddress>();
        }

        [DataMember]
        [WordPressMapping(AdminLabel = "CompanyName")]
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        [DataMember]
        [WordPressMapping(AdminLabel = "Website")]
        public string Website
        {
            get { return _website; }
            set { _website = value; }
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
        /// Newtonsoft skips this list, and with no DataMember it is outside the data contract too,
        /// so serialized forms carry addresses only through EmailAddressString.
        /// </summary>
        [JsonIgnore]
        public IList<WordPressEmailAddress> EmailAddresses
        {
            get { return _emailAddresses; }
            set { _emailAddresses = value; }
        }

        [WordPressMapping(AdminLabel = "EmailAddresses")]
        [DataMember]
        public string EmailAddressString
        {
            get
            {
                var list = EmailAddresses;
                // A null list gives a null string rather than serialized text. Each read
                // serializes afresh, so the string always reflects the list's current contents.
                return list == null ? null : JsonUtils.ToJson(list);
            }
            // The assigned JSON replaces the whole list with a new instance. If FromJson returns
            // null the list becomes empty, so this setter never sets EmailAddresses to null.
            set { EmailAddresses = JsonUtils.FromJson<List<WordPressEmailAddress>>(value) ?? new List<WordPressEmailAddress>(); }
        }

        [JsonIgnore]
        public IList<WordPressPhoneNumber> PhoneNumbers
        {
            get { return _phoneNumbers; }
            set { _phoneNumbers = value; }
        }

        /// <summary>
        /// PhoneNumberString and PostAddressString follow the same pattern as EmailAddressString: a
        /// null list reads as null, and a null parse result is written as an empty list.
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "PhoneNumbers")]
        public string PhoneNumberString
        {
            get
            {
                var list = PhoneNumbers;
                return list == null ? null : JsonUtils.ToJson(list);
            }
            set { PhoneNumbers = JsonUtils.FromJson<List<WordPressPhoneNumber>>(value) ?? new List<WordPressPhoneNumber>(); }
        }

        [JsonIgnore]
        public IList<WordPressPostAddress> PostAddresses
        {
            get { return _postAddresses; }
            set { _postAddresses = value; }
        }

        [WordPressMapping(AdminLabel = "PostAddresses")]
        [DataMember]
        public string PostAddressString
        {
            get
            {
                var list = PostAddresses;
                return list == null ? null : JsonUtils.ToJson(list);
            }
            set { PostAddresses = JsonUtils.FromJson<List<WordPressPostAddress>>(value) ?? new List<WordPressPostAddress>(); }
        }

        [DataMember]
        [WordPressMapping(AdminLabel = "Comment")]
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// The base data must match first. Scalar strings compare with ordinal ==, where two nulls
        /// are equal, and the four lists go through EquatableUtils.IsListEqual. The JSON string
        /// properties are not compared separately because they are derived from the lists.
        /// </summary>
        public bool Equals(WordPressCompany other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return CompanyName == other.CompanyName
                   && Website == other.Website
                   && EquatableUtils.IsListEqual(CategoryIds, other.CategoryIds)

                   && Facebook == other.Facebook
                   && Twitter == other.Twitter
                   && Skype == other.Skype
                   && LinkedIn == other.LinkedIn
                   && Comment == other.Comment
                   && EquatableUtils.IsListEqual(EmailAddresses, other.EmailAddresses)
                   && EquatableUtils.IsListEqual(PhoneNumbers, other.PhoneNumbers)
                   && EquatableUtils.IsListEqual(PostAddresses, other.PostAddresses);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null) return false;
            // Demanding the same runtime type keeps the comparison symmetric between this class
            // and any subclass.
            if (obj.GetType() != this.GetType()) return false;

            WordPressCompany other = (WordPressCompany)obj;
            return Equals(other);
        }

        public static bool operator ==(WordPressCompany obj1, WordPressCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // Casting to object keeps the null checks from recursing into this operator.
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCompany obj1, WordPressCompany obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressCompany obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCompany obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The operands are flipped so that the typed instance's Equals runs even when the left
        /// side is only known as object.
        /// </summary>
        public static bool operator ==(object obj1, WordPressCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressCompany obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Hashes the same fields Equals compares, in the same order, leaving out the JSON strings
        /// derived from the lists. Each step is (hash * 397) ^ next field, and overflow wraps under
        /// unchecked.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(CompanyName);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Website);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(CategoryIds);

                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Facebook);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Twitter);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Skype);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(LinkedIn);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Comment);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(EmailAddresses);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(PhoneNumbers);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(PostAddresses);

                return hashCode;
            }
        }
    }
}
