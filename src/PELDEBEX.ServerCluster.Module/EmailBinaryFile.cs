/*
 * A serializable record for a stored binary file built on ObjectBase. It holds a depot Guid, a
 * path, a file name, an extension, a size and a Guid checksum as data-contract members. Equals
 * needs the base comparison to pass and then compares all six fields. GetHashCode mixes the base
 * hash with the same fields in a fixed order. The ==/!= overloads handle identity and nulls, then
 * defer to Equals, so both operators and Equals use one definition of equality.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module 
{
    [Serializable]
	[DataContract]
    public class EmailBinaryFile : ObjectBase, IEquatable<EmailBinaryFile> 
    {
        #region members

        private Guid m_depotId;
        private string m_path;
        private string m_filename;
        private string m_extension;
        private long m_size;
        /// <summary>
        /// The checksum is stored as a Guid, so it is compared and hashed as a 16-byte value rather
        /// than as text.
        /// </summary>
        private Guid m_checksum;
        #endregion

        #region constructors

        public EmailBinaryFile()
        {
        }
        #endregion

        #region my properties
        [DataMember]
        public Guid DepotId
        {
            get { return m_depotId; }
            set { m_depotId = value; }
        }
        [DataMember]
        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }
        [DataMember]
        public string Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }
        [DataMember]
        public string Extension
        {
            get { return m_extension; }
            set { m_extension = value; }
        }
        [DataMember]
        public long Size
        {
            get { return m_size; }
            set { m_size = value; }
        }
        [DataMember]
        public Guid Checksum
        {
            get { return m_checksum; }
            set { m_checksum = value; }
        }
        #endregion

        #region generated equality
        public bool Equals(EmailBinaryFile other) 
        {
            // The base check comes first, and other's properties are read only once it has passed.
            if (!base.Equals(other)) {
                return false;
            }
            // Guid == compares all 16 bytes. The path, file name and extension compare as exact,
            // case-sensitive strings, so a file named "A.PDF" differs from "a.pdf".
            return 
                DepotId == other.DepotId &&
                Path == other.Path &&
                Filename == other.Filename &&
                Extension == other.Extension &&
                Size == other.Size &&
                Checksum == other.Checksum;
        }

        public override bool Equals(object obj) 
        {
            if (ReferenceEquals(obj, this)) {
                return true;
            }
            if (obj is null) {
                return false;
            }
            // The exact runtime type must match, so a subclass instance never equals a plain
            // EmailBinaryFile with the same fields.
            if (obj.GetType() != GetType()) {
                return false;
            }
            return Equals((EmailBinaryFile) obj);
        }

        /// <summary>
        /// Both null gives true, one null gives false, and otherwise the call goes to the typed
        /// Equals.
        /// </summary>
        public static bool operator ==(EmailBinaryFile obj1, EmailBinaryFile obj2) 
        {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }
            if (obj1 is null || obj2 is null) {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(EmailBinaryFile obj1, EmailBinaryFile obj2) 
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// With an object operand, the result comes from Equals(object), including its type check
        /// and cast.
        /// </summary>
        public static bool operator ==(EmailBinaryFile obj1, object obj2) 
        {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }
            if (obj1 is null || obj2 is null) {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(EmailBinaryFile obj1, object obj2) 
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, EmailBinaryFile obj2) 
        {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }
            if (obj1 is null || obj2 is null) {
                return false;
            }
            // The Equals call is made on the operand statically known to be an EmailBinaryFile,
            // after nulls have been ruled out.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, EmailBinaryFile obj2) 
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode() 
        {
            unchecked {
                // Because each field is mixed in after multiplying by 397, swapping the Path and
                // Filename values between two files changes the hash. The unchecked block makes
                // overflow wrap silently.
                var hash = base.GetHashCode();
                hash = (hash * 397) ^ DepotId.GetHashCode();
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Path);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Filename);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Extension);
                hash = (hash * 397) ^ Size.GetHashCode();
                hash = (hash * 397) ^ Checksum.GetHashCode();
                return hash;
            }
        }
        #endregion
    }
}
