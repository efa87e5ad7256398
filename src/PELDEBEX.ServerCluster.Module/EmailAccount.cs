using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Mail account record. Equality and hashing are by value over every public setting plus
    /// whatever AccountBase compares, so two separate instances with the same settings are equal.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    [Item("EmailAccount")]
    public class EmailAccount : AccountBase, ISignature, IEquatable<EmailAccount>
    {
        /// <summary>The name under which the server's own monitors transfer files.</summary>
        public const string BuiltInMonitorAccountName = "Monitor";

        /// <summary>
        /// Holds the encrypted form of the outgoing password. Only the OutgoingPassword property
        /// encrypts and decrypts it, so code outside that property must not write plain text here.
        /// </summary>
        [Field("OutgoingPassword")]
        private string m_outgoingPassword;

        /// <summary>
        /// Holds the encrypted form of the login password. It is read and written only through the
        /// Password property.
        /// </summary>
        [Field("Password")]
        private string m_password;

        private string email = null;

        /// <summary>
        /// Tên hiển thị trên email
        /// </summary>
        private string fullName = null;

        /// <summary>
        /// Tên tài khoản đăng nhập email
        /// </summary>
        private string username = null;

        /// <summary>
        /// Tài khoản dùng để gửi email bulk
        /// </summary>
        private bool isBulkAccount = false;

        /// <summary>
        /// Tên tài khoản dùng để gửi mail
        /// </summary>
        private string outgoingUsername = null;

        /// <summary>
        /// Cho phép nhận email cho tài khoản này không
        /// </summary>
        private bool downloadEmail = false;

        /// <summary>
        /// Cho phép xóa email trên mail server sau khi nhận
        /// </summary>
        private bool deleteEmail = false;

        /// <summary>
        /// Quy định số ngày xóa email trên server
        /// </summary>
        private int deleteAfter = 0;

        /// <summary>
        /// Lưu email gửi đối với tài khoản của mail server
        /// true: lưu địa chỉ gửi
        /// false: lưu địa chỉ email nếu fullname có giá trị
        /// </summary>
        private bool saveToOutgoingFolder = false;

        /// <summary>
        /// Ngày bắt đầu để lấy email. Chỉ nhận email từ ngày này trở về sau
        /// </summary>
        private DateTime startDownloadDate;

        /// <summary>
        /// Cấu hình máy chủ để nhận email
        /// </summary>
        private AccountServer incomingServer = null;

        /// <summary>
        /// Cấu hình máy chủ gửi mail
        /// </summary>
        private SmtpServer outgoingServer = null;

        /// <summary>
        /// Cấu hình thư mục IMAP (IN) để mapping với hộp thư
        /// </summary>
        private IList<ImapFolder> incomingFolders = null;

        /// <summary>
        /// Cấu hình thư mục IMAP (OUT) để mapping với hộp thư
        /// </summary>
        private IList<ImapFolder> outgoingFolders = null;

        /// <summary>
        /// Chữ ký email
        /// </summary>
        private PELDEBEX.Utils.Common.ServerFile signature;

        [Field("Type")]
        private string m_type;

        [Field("ServerProviderType")]
        private string m_serverProviderType;

        [Field("IncomingServer")]
        private string m_incomingServer;

        [Field("OutgoingServer")]
        private string m_outgoingServer;

        [Field("IncomingFolders")]
        private string m_incomingFolders;

        [Field("OutgoingFolders")]
        private string m_outgoingFolders;

        /// <summary>
        /// Every reference member starts as an empty object, so a freshly built account never
        /// returns null for servers, folder lists or the signature file.
        /// </summary>
        public EmailAccount() : base()
        {
            // The signature file must exist before SignatureBinaryFileId is set. Otherwise that
            // setter drops the value.
            this.SignatureServerFile = new PELDEBEX.Utils.Common.ServerFile();
            this.IncomingFolders = new List<ImapFolder>();
            this.OutgoingFolders = new List<ImapFolder>();
            this.IncomingServer = new AccountServer();
            this.OutgoingServer = new SmtpServer();
        }

        /// <summary>
        /// Lấy email hiển thị trên mail client
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Field("EmailAddress")]
        public string EmailAddress { get => email; set => email = value; }
        /// <summary>
        /// get và set fullname
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Field("FullName")]
        public string FullName { get => fullName; set => fullName = value; }
        /// <summary>
        /// Lấy hoặc đặt tên người dùng để login email
        /// </summary>
        [Field("Username")]
        [System.Runtime.Serialization.DataMember]
        public string Username { get => username; set => username = value; }
        /// <summary>
        /// Lấy hoặc đặt mật khẩu login mail
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Password
        {
            // A null or empty stored value reads back as an empty string and is not decrypted.
            // Setting null therefore reads back as empty, not null.
            get => string.IsNullOrEmpty(m_password) ? string.Empty : Utils.Common.Encryption.DecryptRegistry(this.m_password);
            // Null and empty are stored as an empty string without encryption, so the getter can
            // tell "no password" apart from a ciphertext.
            set => this.m_password = string.IsNullOrEmpty(value) ? string.Empty : Utils.Common.Encryption.EncryptRegistry(value);
        }

        /// <summary>
        /// true nếu là bulk account
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Field("IsBulkEmailAccount")]
        public bool IsBulkEmailAccount { get => isBulkAccount; set => isBulkAccount = value; }
        /// <summary>
        /// Lấy hoặc đặt tên tài khoản đăng nhập gửi mail
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Field("OutgoingUsername")]
        public string OutgoingUsername { get => outgoingUsername; set => outgoingUsername = value; }
        /// <summary>
        /// Lấy hoặc đặt mật khẩu đăng nhập gửi email
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string OutgoingPassword
        {
            // Same rule as Password: null or empty reads back as an empty string, and nothing is
            // decrypted.
            get => string.IsNullOrEmpty(m_outgoingPassword) ? string.Empty : Utils.Common.Encryption.DecryptRegistry(this.m_outgoingPassword);
            // Same rule as Password: null or empty is stored as an empty string, and anything else
            // is encrypted before it is kept.
            set => this.m_outgoingPassword = string.IsNullOrEmpty(value) ? string.Empty : Utils.Common.Encryption.EncryptRegistry(value);
        }

        /// <summary>
        /// true nếu cho phép download email
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Field("DownloadEmail")]
        public bool DownloadEmail { get => downloadEmail; set => downloadEmail = value; }

        /// <summary>
        /// true nếu không lưu email trên server
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Field("DeleteEmail")]
        public bool DeleteEmail { get => deleteEmail; set => deleteEmail = value; }

        /// <summary>
        /// Số ngày lưu email trên server. Sau ngày này, email sẽ tự động bị xóa.
        /// (áp dụng chỉ cho các mail server cho phép delete email và ngày phải bằng hoặc hơn 0)
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Field("DeleteAfter")]
        public int DeleteAfter { get => deleteAfter; set => deleteAfter = value; }

        /// <summary>
        /// true nếu lưu vào outgoing folder
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Field("SaveToOutgoingFolder")]
        public bool SaveToOutgoingFolder { get => saveToOutgoingFolder; set => saveToOutgoingFolder = value; }

        /// <summary>
        /// Lấy ngày bắt dầu lấy dữ liệu từ server
        /// </summary>
        [Field("StartDownloadDate")]
        [System.Runtime.Serialization.DataMember]
        public DateTime StartDownloadDate { get => startDownloadDate; set => startDownloadDate = value; }

        /// <summary>
        /// Lấy hoặc đặt thông tin cho máy chủ nhận email
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public AccountServer IncomingServer { get => incomingServer; set => incomingServer = value; }

        /// <summary>
        /// Lấy hoặc đặt thông tin cho máy chủ gửi email
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public SmtpServer OutgoingServer { get => outgoingServer; set => outgoingServer = value; }

        /// <summary>
        /// Lấy hoặc đặt cấu hình thư mục IN để mapping
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public IList<ImapFolder> IncomingFolders { get => incomingFolders; set => incomingFolders = value; }

        /// <summary>
        /// Lấy hoặc đặt cấu hình thư mục OUT để mapping
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public IList<ImapFolder> OutgoingFolders { get => outgoingFolders; set => outgoingFolders = value; }

        /// <summary>
        /// Get or Set signature id.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Field("SignatureBinaryFileId")]
        public Guid SignatureBinaryFileId
        {
            // This value is not stored here but comes from the signature file. A null file reads
            // as Guid.Empty.
            get { return SignatureServerFile == null ? Guid.Empty : SignatureServerFile.BinaryFileId; }
            // When the signature file is null, the assigned id is silently discarded. Keep the
            // file object in place before assigning the id.
            set { if (SignatureServerFile != null) SignatureServerFile.BinaryFileId = value; }
        }

        /// <summary>
        /// Lấy hoặc đặt tập tin chữ ký
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public PELDEBEX.Utils.Common.ServerFile SignatureServerFile { get => this.signature; set => this.signature = value; }


        /// <summary>
        /// Can return null, because the email address starts as null.
        /// </summary>
        public override string ToString()
        {
            return EmailAddress;
        }

        /// <summary>
        /// Get the hash code from all the fields.
        /// </summary>
        public override int GetHashCode()
        {
            // Each step folds one member into the running hash, starting from the base hash. This
            // list must cover the same members as Equals, so that equal accounts always hash
            // alike. Because the hash depends on mutable settings, do not change an account while
            // it is used as a dictionary key or set member.
            int ret = base.GetHashCode();
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.EmailAddress, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.FullName, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.Username, ret);
            // The decrypted password is hashed, so the result depends on the plain text rather
            // than the stored ciphertext. Each call decrypts both passwords.
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.Password, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.IsBulkEmailAccount, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.OutgoingUsername, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.OutgoingPassword, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.DownloadEmail, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.DeleteEmail, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.DeleteAfter, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.SaveToOutgoingFolder, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.StartDownloadDate, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.IncomingServer, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.OutgoingServer, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.IncomingFolders, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.OutgoingFolders, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.SignatureBinaryFileId, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.SignatureServerFile, ret);
            return ret;
        }

        /// <summary>
        /// Compare this object with other provided object.
        /// </summary>
        public bool Equals(EmailAccount other)
        {
            // The base comparison runs first, so a difference there ends the check before any
            // password is decrypted.
            if (!base.Equals(other)) return false;
            return Utils.Common.EquatableUtils.EqualTo(this.EmailAddress, other.EmailAddress)
                && Utils.Common.EquatableUtils.EqualTo(this.FullName, other.FullName)
                && Utils.Common.EquatableUtils.EqualTo(this.Username, other.Username)
                && Utils.Common.EquatableUtils.EqualTo(this.Password, other.Password)
                && Utils.Common.EquatableUtils.EqualTo(this.IsBulkEmailAccount, other.IsBulkEmailAccount)
                && Utils.Common.EquatableUtils.EqualTo(this.OutgoingUsername, other.OutgoingUsername)
                && Utils.Common.EquatableUtils.EqualTo(this.OutgoingPassword, other.OutgoingPassword)
                && Utils.Common.EquatableUtils.EqualTo(this.DownloadEmail, other.DownloadEmail)
                && Utils.Common.EquatableUtils.EqualTo(this.DeleteEmail, other.DeleteEmail)
                && Utils.Common.EquatableUtils.EqualTo(this.DeleteAfter, other.DeleteAfter)
                && Utils.Common.EquatableUtils.EqualTo(this.SaveToOutgoingFolder, other.SaveToOutgoingFolder)
                && Utils.Common.EquatableUtils.EqualTo(this.StartDownloadDate, other.StartDownloadDate)
                && Utils.Common.EquatableUtils.EqualTo(this.IncomingServer, other.IncomingServer)
                && Utils.Common.EquatableUtils.EqualTo(this.OutgoingServer, other.OutgoingServer)
                && Utils.Common.EquatableUtils.EqualTo(this.IncomingFolders, other.IncomingFolders)
                && Utils.Common.EquatableUtils.EqualTo(this.OutgoingFolders, other.OutgoingFolders)
                && Utils.Common.EquatableUtils.EqualTo(this.SignatureBinaryFileId, other.SignatureBinaryFileId)
                && Utils.Common.EquatableUtils.EqualTo(this.SignatureServerFile, other.SignatureServerFile)
                ;
        }

        /// <summary>
        /// Object overridded equals() method.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Both sides are typed object here, so this is a plain reference check and does not
            // recurse into the overloaded operators.
            if (obj == (object)this) return true;
            if (obj == null) return false;
            // Requires the exact same runtime type. An EmailAccountHistory is therefore never
            // equal to a plain EmailAccount through this method.
            if (obj.GetType() != this.GetType()) return false;
            var compareTo = (EmailAccount)obj;
            return this.Equals(compareTo);
        }

        /// <summary>
        /// Checks if two instances are equal.
        /// </summary>
        public static bool operator ==(EmailAccount obj1, EmailAccount obj2)
        {
            // ReferenceEquals is used instead of == so the operator does not call itself. Two
            // nulls compare equal, and one null compares unequal.
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Checks if two instances are not equal.
        /// </summary>
        public static bool operator !=(EmailAccount obj1, EmailAccount obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if two instances are equal.
        /// </summary>
        public static bool operator ==(EmailAccount obj1, object obj2)
        {
            // This overload lets an account be compared with an object-typed value. It goes
            // through the virtual Equals(object), so the exact-type rule applies.
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Checks if two instances are not equal.
        /// </summary>
        public static bool operator !=(EmailAccount obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if two instances are equal.
        /// </summary>
        public static bool operator ==(object obj1, EmailAccount obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            // The call is made on obj2, because it is the operand known to be an EmailAccount.
            // This makes the result match the mirrored overload.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Checks if two instances are not equal.
        /// </summary>
        public static bool operator !=(object obj1, EmailAccount obj2)
        {
            return !(obj1 == obj2);
        }
    }

    /// <summary>
    /// History class for EmailAccounts.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class EmailAccountHistory : EmailAccount, IHistoryBase, IEquatable<EmailAccountHistory>

    {
        /// <summary>
        /// Get or set original ID of the EmailAccount.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid OriginalId { get; set; }

        /// <summary>
        /// Get or set access operation of the EmailAccount.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public AccessOperation Operation { get; set; }

        /// <summary>
        /// Get the hash code from all the fields.
        /// </summary>
        public override int GetHashCode()
        {
            // The history fields are folded in after all the account fields. Keep this list in
            // step with Equals.
            int ret = base.GetHashCode();
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.OriginalId, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.Operation, ret);
            return ret;
        }

        /// <summary>
        /// Compare this object with other provided object.
        /// </summary>
        public bool Equals(EmailAccountHistory other)
        {
            // The inherited account comparison must succeed first. After that, the original id and
            // the operation must also match.
            if (!base.Equals(other)) return false;
            return Utils.Common.EquatableUtils.EqualTo(this.OriginalId, other.OriginalId)
                && Utils.Common.EquatableUtils.EqualTo(this.Operation, other.Operation)
                ;
        }

        /// <summary>
        /// Object overridded equals() method.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Reference check on object-typed operands, which avoids recursion into the overloaded
            // operators.
            if (obj == (object)this) return true;
            if (obj == null) return false;
            // The exact runtime type must match, so history records are compared only with other
            // history records.
            if (obj.GetType() != this.GetType()) return false;
            var compareTo = (EmailAccountHistory)obj;
            return this.Equals(compareTo);
        }

        /// <summary>
        /// Checks if two instances are equal.
        /// </summary>
        public static bool operator ==(EmailAccountHistory obj1, EmailAccountHistory obj2)
        {
            // ReferenceEquals keeps the operator from calling itself. Null handling matches the
            // EmailAccount operators.
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Checks if two instances are not equal.
        /// </summary>
        public static bool operator !=(EmailAccountHistory obj1, EmailAccountHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if two instances are equal.
        /// </summary>
        public static bool operator ==(EmailAccountHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Checks if two instances are not equal.
        /// </summary>
        public static bool operator !=(EmailAccountHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if two instances are equal.
        /// </summary>
        public static bool operator ==(object obj1, EmailAccountHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Checks if two instances are not equal.
        /// </summary>
        public static bool operator !=(object obj1, EmailAccountHistory obj2)
        {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public EmailAccountHistory() : base()
        {
        }
    }


}
