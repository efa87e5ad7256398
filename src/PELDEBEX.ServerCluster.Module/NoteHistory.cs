/*
 * Extends a note with the id of the record it came from, the kind of change and a public type id.
 * OriginalId and Operation are added to Note's equality and hash, while TypeId stays outside both.
 */
using System;
using System.Xml.Serialization;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A overview class of the module.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteHistory: Note, IHistoryBase
    {
        /// <summary>
        /// A public property of its own, separate from Note's private TypeId; it is a DataMember
        /// here but is not compared or hashed.
        /// </summary>
        [DataMember]
        public Guid TypeId { get; set; }

        /// <summary>
        /// Original id
        /// </summary>
        [DataMember]
        public Guid OriginalId { get; set; }

        /// <summary>
        /// Inserted, Updated, Deleted
        /// </summary>
        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(NoteHistory other)
        {
            // With a NoteHistory argument this binds to Note.Equals(Note), so all note fields are
            // checked before the two history fields.
            if (!base.Equals(other))
                return false;
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(null, obj)) return false;
            // An exact type match is required, so a NoteHistory never equals a plain Note through
            // this overload.
            if (obj.GetType() != GetType()) return false;
            var other = (NoteHistory)obj;
            return Equals(other);
        }

        public static bool operator ==(NoteHistory obj1, NoteHistory obj2)
        {
            // Same null rules as Note's operators: the same reference gives true, and exactly one
            // null gives false.
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteHistory obj1, NoteHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from Note's full hash and folds in OriginalId and then Operation with the
                // same multiply-by-397 and XOR step, matching the two extra fields Equals checks.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
