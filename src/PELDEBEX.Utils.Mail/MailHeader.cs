/*
 * Holds what identifies one message on a mail server (its UID as a string, its received date and
 * its size) together with the EmailFiles string list, and gives the type value equality. Equality
 * compares all four members, while the hash code uses only date, size and UID, which still keeps
 * equal headers on equal hashes. Every == and != overload, including the mixed object forms, ends
 * in Equals, so the operators and the method agree.
 */
namespace PELDEBEX.Utils.Mail
{ 
    using System;
    using System.Collections.Generic;
    using PELDEBEX.Utils.Common;

    /// <summary>
    /// Mail header consisting of UID, DateReceived, Size and the email files
    /// </summary>
    [Serializable]
    public class MailHeader : IEquatable<MailHeader>
    {
        public IList<string> EmailFiles
        {
            get => emailFiles;
            set => emailFiles = value;
        }
        #region Private Fields
        
        /// <summary>
        /// Left null by the parameterless and IMailMessage constructors. Only the (uid, date, size)
        /// constructor starts it as an empty list, so code reading EmailFiles must allow for null.
        /// </summary>
        private IList<string> emailFiles;
        private DateTime dateReceived;
        private string uid;
        private long size;
        #endregion //Private Fields

        #region Public Created Properties

        public DateTime DateReceived
        {
            get => dateReceived;
            set => dateReceived = value;
        }

        public string Uid
        {
            get => uid;
            set => uid = value;
        }

        public long Size
        {
            get => size;
            set => size = value;
        }
        #endregion //Public Created Properties

        #region Public Created Constructors

        public MailHeader()
        {
        }

        public MailHeader(string uid, DateTime dateReceived, long size)
        {
            this.Uid = uid;
            this.DateReceived = dateReceived;
            this.Size = size;
            this.EmailFiles = new List<string>();
        }

        /// <summary>
        /// Uid holds UidOnServer as text, so it matches a uid string given to the other constructor
        /// only when both use the same format. A null mailMessage throws NullReferenceException on
        /// the first assignment.
        /// </summary>
        public MailHeader(IMailMessage mailMessage)
        {
            Uid = mailMessage.UidOnServer.ToString();
            DateReceived = mailMessage.Date;
            Size = mailMessage.SizeOnServer;
        }

        #endregion //Public Created Constructors

        #region Equality implementation
        public bool Equals(MailHeader other)
        {
            if (ReferenceEquals(other, this)) { return true; }
            // other == null resolves to the MailHeader operator below, which answers from
            // ReferenceEquals and null checks before it would call Equals, so this does not
            // recurse.
            if (other == null)
            {
                return false;
            }
            // DateTime.Equals compares ticks only, so dates that differ just in Kind are equal.
            // string.Equals is ordinal and treats two null Uids as equal.
            return ((DateReceived.Equals(other.DateReceived)) && EquatableUtils.IsListEqual(EmailFiles, other.EmailFiles) && (Size == other.Size) && (string.Equals(Uid, other.Uid)));
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) { return true; }
            if (obj is null) { return false; }
            // Requires the exact same runtime type, so an instance of a derived class never equals
            // a base MailHeader, even with identical values.
            if (obj.GetType() != this.GetType()) { return false; }
            MailHeader o = (MailHeader)obj;
            return Equals(o);
        }

        /// <summary>
        /// EmailFiles is left out; headers that differ only in their files just share a hash. Trace
        /// with date hash d, size s and Uid null: ((d*397)^s.GetHashCode())*397 ^ 0. The unchecked
        /// block keeps the multiplications wrapping even in a checked build.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = DateReceived.GetHashCode();

            unchecked
            {
                hashCode = (hashCode * 397) ^ (Size.GetHashCode());
                hashCode = (hashCode * 397) ^ (Uid != null ? Uid.GetHashCode() : 0);                
            }

            return hashCode;
        }

        public static bool operator ==(MailHeader obj1, MailHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (obj1 is null || obj2 is null) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(MailHeader obj1, MailHeader obj2) => !(obj1 == obj2);

        /// <summary>
        /// Lets a MailHeader be compared with an object-typed value. After the reference and null
        /// checks it calls Equals(object), which is false unless the other value is a MailHeader of
        /// the same runtime type.
        /// </summary>
        public static bool operator ==(MailHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (obj1 is null || obj2 is null) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(MailHeader obj1, object obj2) => !(obj1 == obj2);
        public static bool operator ==(object obj1, MailHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (obj1 is null || obj2 is null) { return false; }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, MailHeader obj2) => !(obj1 == obj2);
        #endregion
    }
}
