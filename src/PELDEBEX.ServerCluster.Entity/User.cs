/*
 * Defines a full user record, a lighter user summary, a user signature and a bag of signatures.
 * User keeps its PublicInfo only as serialized text in a private field and converts it in both
 * directions inside the PublicInfo property, so callers work with objects while the record holds a
 * string. UserShort carries a RoleId and a separate Role object side by side. UserSignature takes
 * its identity from the inherited Id alone in Equals, GetHashCode and both operators.
 * UserSignatureBag wraps a list of signatures handed to its base type together with an owning user
 * Id.
 */
using PELDEBEX.ServerCluster.Object;
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Entity
{
    using Object = System.Object;
    [ItemAttribute("UserCV", true)]
    [Serializable()]
    public class User : ObjectBase<User>
    {
        private string m_password;
        private bool m_isEnabled;
        private System.Guid m_roleId;
        private string m_username;
        private string m_firstName;
        private string m_middleName;
        private string m_lastName;
        private string m_fullName;
        /// <summary>
        /// Holds the serialized PublicInfo; null or empty means no details were stored, and the
        /// PublicInfo property is the only shown code that reads or writes this field.
        /// </summary>
        [FieldAttribute("PublicInfo")] private string m_publicInfo;

        public User()
        {
            // New users start enabled; without this line the bool would default to false. RoleId
            // stays Guid.Empty until it is set.
            m_isEnabled = true;
        }
        [FieldAttribute("Password")]
        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }
        [FieldAttribute("IsEnabled")]
        public bool IsEnabled
        {
            get { return m_isEnabled; }
            set { m_isEnabled = value; }
        }
        [FieldAttribute("RoleId")]
        public System.Guid RoleId
        {
            get { return m_roleId; }
            set { m_roleId = value; }
        }
        [FieldAttribute("Username")]
        public string Username
        {
            get { return m_username; }
            set { m_username = value; }
        }
        [FieldAttribute("FirstName")]
        public string FirstName
        {
            get { return m_firstName; }
            set { m_firstName = value; }
        }

        [FieldAttribute("MiddleName")]
        public string MiddleName
        {
            get { return m_middleName; }
            set { m_middleName = value; }
        }
        [FieldAttribute("LastName")]
        public string LastName
        {
            get { return m_lastName; }
            set { m_lastName = value; }
        }
        [FieldAttribute("FullName")]
        public string FullName
        {
            get { return m_fullName; }
            set { m_fullName = value; }
        }
        /// <summary>
        /// The getter builds a new object on every call, so user.PublicInfo.Email = x changes
        /// nothing stored; read the value, edit it, then assign it back.
        /// </summary>
        public PublicInfo PublicInfo
        {
            get
            {
                // A null or empty string yields a blank PublicInfo rather than null, so callers
                // can read its properties without a null check.
                if (String.IsNullOrEmpty(m_publicInfo))
                    return new PublicInfo();
                else
                    return XmlDataClass.FromXml<PublicInfo>(m_publicInfo);
            }
            set
            {
                // Assigning null clears the stored text, after which the getter again returns a
                // blank object, never null.
                m_publicInfo = value == null ? null : XmlDataClass.ToXml(value);
            }
        }
    }

    [ItemAttribute()]
    [Serializable()]
    public class UserShort : CloneableObject<UserShort>
    {
        private System.Guid m_id;
        private System.Guid m_contactId;
        private string m_firstName;
        private string m_middleName;
        private string m_lastName;
        private bool m_isEnabled;
        private System.Guid m_roleId;
        private Role m_role;
        private string m_userName;

        [FieldAttribute("Id")]
        public System.Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        [FieldAttribute("ContactId")]
        public System.Guid ContactId
        {
            get { return m_contactId; }
            set { m_contactId = value; }
        }
        [FieldAttribute("FirstName")]
        public string FirstName
        {
            get { return m_firstName; }
            set { m_firstName = value; }
        }

        [FieldAttribute("MiddleName")]
        public string MiddleName
        {
            get { return m_middleName; }
            set { m_middleName = value; }
        }

        [FieldAttribute("LastName")]
        public string LastName
        {
            get { return m_lastName; }
            set { m_lastName = value; }
        }
        [FieldAttribute("IsEnabled")]
        public bool IsEnabled
        {
            get { return m_isEnabled; }
            set { m_isEnabled = value; }
        }
        [FieldAttribute("RoleId")]
        public System.Guid RoleId
        {
            get { return m_roleId; }
            set { m_roleId = value; }
        }
        /// <summary>
        /// Role has no FieldAttribute, unlike RoleId, and nothing here keeps the two in step; each
        /// must be set separately.
        /// </summary>
        public Role Role
        {
            get { return m_role; }
            set { m_role = value; }
        }
        [FieldAttribute("Username")]
        public string Username
        {
            get { return m_userName; }
            set { m_userName = value; }
        }
        /// <summary>
        /// Joins the non-empty name parts with single spaces and skips empty ones, e.g. First
        /// "Ann", Middle null, Last "Lee" gives "Ann Lee", and only Middle "B" gives "B" with no
        /// leading space; all three empty gives "".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (!String.IsNullOrEmpty(FirstName))
                sb.Append(FirstName);
            if (!String.IsNullOrEmpty(MiddleName))
            {
                if (sb.Length != 0)
                    sb.Append(' ');
                sb.Append(MiddleName);
            }
            if (!String.IsNullOrEmpty(LastName))
            {
                if (sb.Length != 0)
                    sb.Append(' ');
                sb.Append(LastName);
            }
            return sb.ToString();
        }
    }

    [ItemAttribute("UserSignature", true)]
    [Serializable()]
    public class UserSignature : ObjectBase<UserSignature>
    {
        private string m_name;
        private string m_file;
        private System.Guid m_binaryFileId;
        private System.Guid m_userId;
        private bool m_isFileChanged;

        /// <summary>
        /// Sets the inherited Id, so two signatures built with the same signatureId compare equal
        /// whatever their name or file.
        /// </summary>
        public UserSignature(System.Guid signatureId, string name, string file) : base()
        {
            Id = signatureId;
            SignatureName = name;
            File = file;
        }

        public UserSignature() : base() { }

        /// <summary>
        /// File and IsFileChanged carry no FieldAttribute, unlike SignatureName, BinaryFileId and
        /// UserId.
        /// </summary>
        public string File
        {
            get
            {
                return m_file;
            }
            set
            {
                m_file = value;
            }
        }

        [FieldAttribute("Name")]
        public string SignatureName
        {
            get { return m_name; }
            set { m_name = value; }
        }
        [FieldAttribute("BinaryFileId")]
        public System.Guid BinaryFileId
        {
            get { return m_binaryFileId; }
            set { m_binaryFileId = value; }
        }
        [FieldAttribute("UserId")]
        public System.Guid UserId
        {
            get { return m_userId; }
            set { m_userId = value; }
        }
        public bool IsFileChanged
        {
            get
            {
                return m_isFileChanged;
            }
            set
            {
                m_isFileChanged = value;
            }
        }

        #region Override
        /// <summary>
        /// Compares by Id only, after ruling out null and differing runtime types, so an instance
        /// of a derived type is never equal to a plain UserSignature with the same Id.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(obj, this))
            {
                return true;
            }
            else if (obj == null)
                return false;
            else if (this.GetType() != obj.GetType())
                return false;

            UserSignature item = (UserSignature)obj;
            return Id == item.Id;
        }

        /// <summary>
        /// Handles the both-same and one-null cases by reference first, so comparing against null
        /// never calls Equals on a null object; two nulls are equal.
        /// </summary>
        public static bool operator ==(UserSignature obj1, UserSignature obj2)
        {
            if (Object.ReferenceEquals(obj1, obj2))
                return true;
            else if (Object.ReferenceEquals(obj1, null) ||
                Object.ReferenceEquals(obj2, null))
                return false;
            else
                return obj1.Equals(obj2);
        }
        /// <summary>
        /// Defined as the negation of ==, so both operators agree on nulls and on Id.
        /// </summary>
        public static bool operator !=(UserSignature obj1, UserSignature obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// The hash uses only Id, matching Equals, so equal signatures always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
        #endregion
    }

    /// <summary>
    /// Pairs the signature collection kept by the base type with the Id of the user it belongs to.
    /// </summary>
    [Serializable()]
    public class UserSignatureBag : UpdateBag<UserSignature>
    {
        private System.Guid m_userId;

        /// <summary>
        /// Only the list goes to the base constructor; UserId is not set here and stays Guid.Empty
        /// until assigned.
        /// </summary>
        public UserSignatureBag(System.Collections.Generic.IList<UserSignature> signatrues)
            : base(signatrues)
        { }
        public System.Guid UserId
        {
            get { return m_userId; }
            set { m_userId = value; }
        }

        /// <summary>
        /// The new modifier hides the base Clone instead of overriding it, so a call through an
        /// UpdateBag&lt;UserSignature&gt; reference runs the base method and returns the base type;
        /// this method only casts the base result to UserSignatureBag.
        /// </summary>
        public new UserSignatureBag Clone()
        {
            return (UserSignatureBag)base.Clone();
        }
    }
}
