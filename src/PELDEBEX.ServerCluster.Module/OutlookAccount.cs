/*
 * Models an Outlook mail account as an AccountBase with sync, profile, identity, password,
 * OutlookConfig and signature-file settings. Field-tagged members handle storage and DataMember
 * members handle serialization. The constructor fixes the account and provider types to Outlook
 * and creates an empty OutlookConfig and ServerFile, so a new instance starts with neither of
 * those null. The password is held encrypted and decrypted on read, and the signature file id is
 * read and written through SignatureServerFile rather than stored on its own. Hashing and equality
 * extend the AccountBase result with every property.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Outlook account
    /// </summary>
    [Serializable]
    [DataContract]
    [ItemAttribute("OutlookAccount")]
    public class OutlookAccount : AccountBase, ISignature, IEquatable<OutlookAccount>
    {
        #region Constructors

        /// <summary>
        /// Creating SignatureServerFile here lets SignatureBinaryFileId store a value on a new
        /// account; without it, that setter would drop the id.
        /// </summary>
        public OutlookAccount()
        {
            Type = AccountType.Outlook;
            ServerProviderType = ServerProviderType.Outlook;
            Config = new OutlookConfig();
            SignatureServerFile = new ServerFile();
        }

        #endregion Constructors

        #region Data members

        [Field("Config")]
        private string m_config;

        /// <summary>
        /// Holds the encrypted password, or string.Empty when none was set; the Password property
        /// is its only reader and writer here.
        /// </summary>
        [Field("Password")]
        private string m_password;

        #endregion Data members

        #region Properties

        /// <summary>
        /// AutoSync
        /// </summary>
        [DataMember]
        [Field("AutoSync")]
        public bool AutoSync { get; set; }

        /// <summary>
        /// Profile
        /// </summary>
        [DataMember]
        [Field("Profile")]
        public string Profile { get; set; }

        /// <summary>
        /// FullName
        /// </summary>
        [DataMember]
        [Field("FullName")]
        public string FullName { get; set; }

        /// <summary>
        /// EmailAddress
        /// </summary>
        [Field("EmailAddress")]
        [DataMember]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        [DataMember]
        public string Password
        {
            get
            {
                // Empty storage short-circuits, so DecryptRegistry is only called on stored
                // ciphertext.
                if (string.IsNullOrEmpty(m_password))
                    return string.Empty;

                return Encryption.DecryptRegistry(m_password);
            }
            // Null or empty input stores string.Empty, so a null password reads back as "".
            set => m_password =
                string.IsNullOrEmpty(value) ? string.Empty : Encryption.EncryptRegistry(value);
        }

        /// <summary>
        /// Config
        /// </summary>
        [DataMember] public OutlookConfig Config { get; set; }

        [Field("SignatureBinaryFileId")]
        [DataMember]

        public Guid SignatureBinaryFileId
        {
            // Falls back to Guid.Empty when there is no ServerFile, so a reader cannot tell a
            // missing file object from a file whose id is empty.
            get => SignatureServerFile?.BinaryFileId ?? Guid.Empty;
            set
            {
                // When SignatureServerFile is null the assignment is dropped without error. For
                // example, after SignatureServerFile = null, setting this to a new Guid still
                // reads back as Guid.Empty, so set SignatureServerFile first if the id must stick.
                if (SignatureServerFile != null)
                {
                    SignatureServerFile.BinaryFileId = value;
                }
            }
        }

        [DataMember] public ServerFile SignatureServerFile { get; set; }

        #endregion Properties

        #region Methods overwrites

        /// <summary>
        /// Computes the hash code
        /// </summary>
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            hash = EquatableUtils.GetObjectHashCode(AutoSync, hash);
            hash = EquatableUtils.GetObjectHashCode(Profile, hash);
            hash = EquatableUtils.GetObjectHashCode(FullName, hash);
            hash = EquatableUtils.GetObjectHashCode(EmailAddress, hash);
            // Uses the decrypted Password, so every hash call runs DecryptRegistry.
            hash = EquatableUtils.GetObjectHashCode(Password, hash);
            hash = EquatableUtils.GetObjectHashCode(Config, hash);
            hash = EquatableUtils.GetObjectHashCode(SignatureServerFile, hash);
            // SignatureBinaryFileId is read through SignatureServerFile, so the last two steps
            // both draw on the same ServerFile instance.
            hash = EquatableUtils.GetObjectHashCode(SignatureBinaryFileId, hash);
            return hash;
        }

        /// <summary>
        /// This method is not virtual: a call bound to this overload at compile time checks only
        /// the fields named here plus the base, even when the instance is an OutlookAccountHistory.
        /// </summary>
        public bool Equals(OutlookAccount other)
        {
            // Base fields are compared first; a mismatch there skips every property comparison,
            // including the password decrypt.
            if (!base.Equals(other)) return false;

            var isEqualProps =
                   EquatableUtils.EqualTo(AutoSync, other.AutoSync)
                && EquatableUtils.EqualTo(Profile, other.Profile)
                && EquatableUtils.EqualTo(FullName, other.FullName)
                && EquatableUtils.EqualTo(EmailAddress, other.EmailAddress)
                && EquatableUtils.EqualTo(Password, other.Password)
                && EquatableUtils.EqualTo(Config, other.Config)
                && EquatableUtils.EqualTo(SignatureServerFile, other.SignatureServerFile)
                && EquatableUtils.EqualTo(SignatureBinaryFileId, other.SignatureBinaryFileId);

            return isEqualProps;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // An exact runtime type match, so an OutlookAccountHistory and an OutlookAccount never
            // compare equal through this method.
            if (obj.GetType() != GetType()) return false;

            var objCasted = (OutlookAccount)obj;
            var returnValue = Equals(objCasted);

            return returnValue;
        }

        public static bool operator ==(OutlookAccount obj1, OutlookAccount obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            // The call binds to the OutlookAccount-typed Equals, so history objects reached
            // through this operator have their OriginalId and Operation ignored.
            var returnValue = obj1.Equals(obj2);
            return returnValue;
        }

        public static bool operator !=(OutlookAccount obj1, OutlookAccount obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OutlookAccount obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            // obj2 is typed object, so Equals(object) runs and requires identical runtime types,
            // unlike the typed operator above.
            var returnValue = obj1.Equals(obj2);
            return returnValue;
        }

        public static bool operator !=(OutlookAccount obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OutlookAccount obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            var returnValue = obj2.Equals(obj1);
            return returnValue;
        }

        public static bool operator !=(object obj1, OutlookAccount obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion Methods overwrites
    }
}
