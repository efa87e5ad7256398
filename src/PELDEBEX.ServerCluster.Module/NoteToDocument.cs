/*
 * Holds a note id and a document id as a serializable record with value equality. Equals(object)
 * rejects other runtime types, then the typed Equals asks the base class before comparing the two
 * ids. The operators wrap that with reference and null shortcuts, and GetHashCode mixes the same
 * ids into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [Item(nameof(NoteToDocument), false, new string[] { })]
    [DataContract]
    public class NoteToDocument : ObjectBase, IEquatable<NoteToDocument>
    {
        private Guid _noteId;
        private Guid _documentId;

        [DataMember]
        [Field(nameof(NoteId))]
        public Guid NoteId
        {
            get { return _noteId; }
            set { _noteId = value; }
        }

        [Field(nameof(DocumentId))]
        [DataMember]
        public Guid DocumentId
        {
            get { return _documentId; }
            set { _documentId = value; }
        }

        // Non-virtual and gated on the base class's Equals, so NoteId and DocumentId are read only
        // once the base state matches.
        public bool Equals(NoteToDocument other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return NoteId == other.NoteId && DocumentId == other.DocumentId;

        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            // An exact type match is required, so a subclass instance with the same ids is not
            // equal through this override.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (NoteToDocument)obj;
            return Equals(o);
        }

        public static bool operator ==(NoteToDocument obj1, NoteToDocument obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToDocument obj1, NoteToDocument obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToDocument obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToDocument obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToDocument obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToDocument obj2)
        {
            return !(obj1 == obj2);
        }

        // Example: base hash 1, NoteId hash 2 and DocumentId hash 3 give 399, then 158403, then
        // 158400. unchecked makes larger products wrap rather than throw, and changing either id
        // changes the hash of an instance already stored as a key.
        public override int GetHashCode()
        {
            unchecked
            {
                return (((base.GetHashCode() * 397) ^ NoteId.GetHashCode()) * 397) ^ DocumentId.GetHashCode();
            }
        }

        public NoteToDocument()
        {
        }
    }
}
