/*
 * Holds a server file reference as a binary id plus a full path, with value equality over both.
 * The extension methods move any IServerFile among three states read by GetServerFileStatus. A
 * non-empty id is UnChanged, an empty id with a non-blank path is Changed, and neither is None.
 * Update clears the id, Refresh records one, and Delete clears both.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.Utils.Common
{
    [Serializable]
    [DataContract]
    public class ServerFile : IServerFile, IEquatable<ServerFile>
    {
        private Guid _BinaryFileId;

        [DataMember]
        public Guid BinaryFileId
        {
            get
            {
                return _BinaryFileId;
            }
            set
            {
                _BinaryFileId = value;
            }
        }

        private string _FileFullPath;

        [DataMember]
        public string FileFullPath
        {
            get
            {
                return _FileFullPath;
            }
            set
            {
                _FileFullPath = value;
            }
        }

        /// <summary>
        /// The path's hash is chained onto the id's, so changing either property while the object
        /// is in a hash-based collection leaves it under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            var hashKey = EquatableUtils.GetObjectHashCode(BinaryFileId);
            hashKey = EquatableUtils.GetObjectHashCode(FileFullPath, hashKey);
            return hashKey;
        }

        /// <summary>
        /// This overload accepts subclass instances, while Equals(object) below requires the exact
        /// same runtime type.
        /// </summary>
        public bool Equals(ServerFile other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            return
                EquatableUtils.EqualTo(BinaryFileId, other.BinaryFileId) &&
                EquatableUtils.EqualTo(FileFullPath, other.FileFullPath);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj is null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            var other = (ServerFile)obj;
            return Equals(other);
        }

        /// <summary>
        /// Two nulls compare equal through the reference check, while a single null compares
        /// unequal.
        /// </summary>
        public static bool operator ==(ServerFile obj1, ServerFile obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null || obj2 is null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(ServerFile obj1, ServerFile obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A non-ServerFile operand reaches Equals(object), whose type check returns false.
        /// </summary>
        public static bool operator ==(ServerFile obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null || obj2 is null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(ServerFile obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, ServerFile obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null || obj2 is null)
            {
                return false;
            }

            // Equals is called on the ServerFile side, so the result matches the overload above
            // with the operands swapped.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, ServerFile obj2)
        {
            return !(obj1 == obj2);
        }
    }

    public static class ServerFileExtension
    {
        /// <summary>
        /// Update the Server File
        /// </summary>
        /// <param name="serverFile"></param>
        /// <param name="fileFullPath">Full path to the file that is required to be upload.</param>
        public static void UpdateServerFile(this IServerFile serverFile, string fileFullPath)
        {
            if (serverFile == null) { return; }

            // With the id cleared, a non-blank path reports Changed and is returned by
            // GetEditableServerFile, while a blank path reports None.
            serverFile.BinaryFileId = Guid.Empty;
            serverFile.FileFullPath = fileFullPath;
        }

        /// <summary>
        /// Get the full path if the file is new.
        /// </summary>
        /// <param name="serverFile"></param>
        /// <returns>Full path to the file that is required to be upload.</returns>
        public static string GetEditableServerFile(this IServerFile serverFile)
        {
            if (serverFile == null) { return null; }
            // With an empty id, the path is returned as is, so a caller may get an empty or
            // whitespace string rather than null.
            if (serverFile.BinaryFileId != Guid.Empty) { return null; } // A file is already uploaded.
            return serverFile.FileFullPath;
        }

        /// <summary>
        /// Remove the Server File.
        /// </summary>
        /// <param name="serverFile"></param>
        public static void DeleteServerFile(this IServerFile serverFile)
        {
            if (serverFile == null) { return; }

            serverFile.BinaryFileId = Guid.Empty;
            serverFile.FileFullPath = null;
        }

        /// <summary>
        /// Reset both BinaryFileId and FileFullPath
        /// </summary>
        /// <param name="serverFile"></param>
        /// <param name="binaryId">BinaryFile Object Id</param>
        /// <param name="fileFullPath">File path stored in the server</param>
        public static void RefreshServerFile(this IServerFile serverFile, Guid binaryId, string fileFullPath)
        {
            if (serverFile == null) { return; }

            // An empty id is accepted only with a null or blank path, which clears the file:
            // (Guid.Empty, null) passes, but (Guid.Empty, "a.txt") throws. A null serverFile
            // returns before this check.
            if (binaryId == Guid.Empty && !string.IsNullOrWhiteSpace(fileFullPath))
            {
                throw new ArgumentException("binaryId must have a value");
            }

            serverFile.BinaryFileId = binaryId;
            serverFile.FileFullPath = fileFullPath;
        }

        /// <summary>
        /// Return status of the object
        /// </summary>
        /// <param name="serverFile">File that is uploaded to the server</param>
        public static ServerFileStatus GetServerFileStatus(this IServerFile serverFile)
        {
            if (serverFile == null) { return ServerFileStatus.None; }

            // The id is checked first, so an uploaded file reports UnChanged even when its path is
            // blank.
            if (serverFile.BinaryFileId != Guid.Empty) { return ServerFileStatus.UnChanged; }

            if (string.IsNullOrWhiteSpace(serverFile.FileFullPath)) { return ServerFileStatus.None; }

            return ServerFileStatus.Changed;
        }
    }
}
