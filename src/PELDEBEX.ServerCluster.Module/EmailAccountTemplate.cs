using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Reusable settings from which accounts are built. Equality and hashing are by value over
    /// every public setting plus whatever ObjectBase compares.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    [Item("EmailAccountTemplate")]
    public class EmailAccountTemplate : ObjectBase, IName, IOrderIndex, IEquatable<EmailAccountTemplate>
    {
        /// <summary>
        /// Mapped under the AccountType field name. The AccountType property below uses its own
        /// backing field, not this string.
        /// </summary>
        [Field("AccountType")]
        private string m_accountType;

        [Field("IncomingServer")]
        private string m_incomingServer;

        [Field("OutgoingServer")]
        private string m_outgoingServer;

        [Field("ServerProviderType")]
        private string m_serverProviderType;

        /// <summary>
        /// Xác định là tài khoản dùng chung hay thường
        /// </summary>
        private AccountType accountType;

        /// <summary>
        /// Tên hiển thị
        /// </summary>
        private string name = null;

        private AccountServer incomingServer = null;

        private SmtpServer outgoingServer = null;

        private bool deleteEmail = false;

        private int deleteAfter = 0;

        /// <summary>
        /// Lưu email gửi đối với tài khoản của mail server
        /// true: lưu địa chỉ gửi
        /// false: lưu địa chỉ email nếu fullname có giá trị
        /// </summary>
        private bool saveToOutgoingFolder = false;

        private ServerProviderType serverProviderType;

        private int orderIndex = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        public EmailAccountTemplate() : base()
        {
            // Thiết lập cấu hình nhận và gửi email
            this.IncomingServer = new AccountServer();
            // Both server settings start non-null, so a new template can be read without null
            // checks.
            this.OutgoingServer = new SmtpServer();
        }

        /// <summary>
        /// Lấy hoặc đặt thông tin kiểu dùng chung/thường của cấu hình
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public AccountType AccountType { get => accountType; set => accountType = value; }

        /// <summary>
        /// Lấy hoặc đặt tên hiển thị
        /// </summary>
        [Field("Name")]
        [System.Runtime.Serialization.DataMember]
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// Lấy hoặc đặt thông tin cấu hình máy chủ email
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public AccountServer IncomingServer { get => incomingServer; set => incomingServer = value; }

        [System.Runtime.Serialization.DataMember]
        public SmtpServer OutgoingServer { get => outgoingServer; set => outgoingServer = value; }

        /// <summary>
        /// true nếu không lưu email trên server
        /// </summary>
        [Field("DeleteEmail")]
        [System.Runtime.Serialization.DataMember]
        public bool DeleteEmail { get => deleteEmail; set => deleteEmail = value; }

        /// <summary>
        /// Số ngày lưu email trên server
        /// </summary>
        [Field("DeleteAfter")]
        [System.Runtime.Serialization.DataMember]
        public int DeleteAfter { get => deleteAfter; set => deleteAfter = value; }

        /// <summary>
        /// true nếu lưu vào outgoing folder
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Field("SaveToOutgoingFolder")]
        public bool SaveToOutgoingFolder { get => saveToOutgoingFolder; set => saveToOutgoingFolder = value; }

        [System.Runtime.Serialization.DataMember]
        public ServerProviderType ServerProviderType { get => serverProviderType; set => serverProviderType = value; }

        /// <summary>
        /// Lấy hoặc đặt số thứ tự
        /// </summary>
        [Field("OrderIndex")]
        [System.Runtime.Serialization.DataMember]
        public int OrderIndex { get => orderIndex; set => orderIndex = value; }

        /// <summary>
        /// Get the hash code from all the fields.
        /// </summary>
        public override int GetHashCode()
        {
            // Each step folds one member into the running hash. This list must cover the same
            // members as Equals, or equal templates could hash differently. Do not change a
            // template while it is used as a hash key.
            int ret = base.GetHashCode();
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.AccountType, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.Name, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.IncomingServer, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.OutgoingServer, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.DeleteEmail, ret);
            // No range check is made here, so a negative DeleteAfter value is stored as given.
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.DeleteAfter, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.SaveToOutgoingFolder, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.ServerProviderType, ret);
            // OrderIndex takes part in equality and hashing. Two templates that differ only in
            // their position are therefore not equal.
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.OrderIndex, ret);
            return ret;
        }

        /// <summary>
        /// Compare this object with other provided object.
        /// </summary>
        public bool Equals(EmailAccountTemplate other)
        {
            // The base comparison runs first, and only then are the template's own settings
            // compared.
            if (!base.Equals(other)) return false;
            return Utils.Common.EquatableUtils.EqualTo(this.AccountType, other.AccountType)
                && Utils.Common.EquatableUtils.EqualTo(this.Name, other.Name)
                && Utils.Common.EquatableUtils.EqualTo(this.IncomingServer, other.IncomingServer)
                && Utils.Common.EquatableUtils.EqualTo(this.OutgoingServer, other.OutgoingServer)
                && Utils.Common.EquatableUtils.EqualTo(this.DeleteEmail, other.DeleteEmail)
                && Utils.Common.EquatableUtils.EqualTo(this.DeleteAfter, other.DeleteAfter)
                && Utils.Common.EquatableUtils.EqualTo(this.SaveToOutgoingFolder, other.SaveToOutgoingFolder)
                && Utils.Common.EquatableUtils.EqualTo(this.ServerProviderType, other.ServerProviderType)
                && Utils.Common.EquatableUtils.EqualTo(this.OrderIndex, other.OrderIndex)
                ;
        }

        /// <summary>
        /// Object overridded equals() method.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Both operands are typed object, so this is a reference check and does not call the
            // overloaded operators.
            if (obj == (object)this) return true;
            if (obj == null) return false;
            // Exact type match is required, so a template history record never equals a plain
            // template through this method.
            if (obj.GetType() != this.GetType()) return false;
            var compareTo = (EmailAccountTemplate)obj;
            return this.Equals(compareTo);
        }

        /// <summary>
        /// Checks if two instances are equal.
        /// </summary>
        public static bool operator ==(EmailAccountTemplate obj1, EmailAccountTemplate obj2)
        {
            // ReferenceEquals avoids recursion into this operator. Two nulls are equal, and a
            // single null is not.
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Checks if two instances are not equal.
        /// </summary>
        public static bool operator !=(EmailAccountTemplate obj1, EmailAccountTemplate obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if two instances are equal.
        /// </summary>
        public static bool operator ==(EmailAccountTemplate obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Checks if two instances are not equal.
        /// </summary>
        public static bool operator !=(EmailAccountTemplate obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if two instances are equal.
        /// </summary>
        public static bool operator ==(object obj1, EmailAccountTemplate obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            // The call is made on obj2, since it is the side known to be a template. The result
            // then matches the mirrored overload.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Checks if two instances are not equal.
        /// </summary>
        public static bool operator !=(object obj1, EmailAccountTemplate obj2)
        {
            return !(obj1 == obj2);
        }
    }

    /// <summary>
    /// History class for EmailAccountTemplats.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class EmailAccountTemplateHistory : EmailAccountTemplate, IHistoryBase, IEquatable<EmailAccountTemplateHistory>
    {
        /// <summary>
        /// Get or set original ID of the EmailAccountTemplat.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid OriginalId { get; set; }

        /// <summary>
        /// Get or set access operation of the EmailAccountTemplat.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public AccessOperation Operation { get; set; }

        /// <summary>
        /// Get the hash code from all the fields.
        /// </summary>
        public override int GetHashCode()
        {
            // The history fields are added after all the template fields. Keep this list matched
            // with Equals.
            int ret = base.GetHashCode();
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.OriginalId, ret);
            ret = Utils.Common.EquatableUtils.GetObjectHashCode(this.Operation, ret);
            return ret;
        }

        /// <summary>
        /// Compare this object with other provided object.
        /// </summary>
        public bool Equals(EmailAccountTemplateHistory other)
        {
            // The template comparison must pass first. After that, the original id and the
            // operation are also compared.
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
            // Reference check on object-typed operands, with no recursion into the overloaded
            // operators.
            if (obj == (object)this) return true;
            if (obj == null) return false;
            if (obj.GetType() != this.GetType()) return false;
            var compareTo = (EmailAccountTemplateHistory)obj;
            // This resolves to the typed Equals overload, because compareTo is an
            // EmailAccountTemplateHistory.
            return Equals(compareTo);
        }

        /// <summary>
        /// Checks if two instances are equal.
        /// </summary>
        public static bool operator ==(EmailAccountTemplateHistory obj1, EmailAccountTemplateHistory obj2)
        {
            // ReferenceEquals prevents the operator from calling itself. Null handling matches the
            // other record types.
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Checks if two instances are not equal.
        /// </summary>
        public static bool operator !=(EmailAccountTemplateHistory obj1, EmailAccountTemplateHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if two instances are equal.
        /// </summary>
        public static bool operator ==(EmailAccountTemplateHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Checks if two instances are not equal.
        /// </summary>
        public static bool operator !=(EmailAccountTemplateHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if two instances are equal.
        /// </summary>
        public static bool operator ==(object obj1, EmailAccountTemplateHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Checks if two instances are not equal.
        /// </summary>
        public static bool operator !=(object obj1, EmailAccountTemplateHistory obj2)
        {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public EmailAccountTemplateHistory() : base()
        {
        }
    }
}
