/*
 * Holds a note id and a category id as a serializable record. Two related types sit alongside it:
 * a history record that adds OriginalId and Operation, and a sync header that carries the same two
 * ids on GuidIdSyncHeader. Each type uses the same equality chain. Equals(object) handles the
 * reference, null and exact-type checks, then hands off to a typed Equals, which defers to its
 * base class before comparing its own fields. The ==/!= operators route into those Equals methods.
 * Each GetHashCode mixes the base hash with the fields its Equals compares, so the two must be
 * edited together.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// [Serializable] covers formatter serialization of the private fields, while [DataContract]
    /// writes only members marked [DataMember]. A new field needs both treatments to survive either
    /// path.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item(nameof(NoteToCategory), false, new string[] { })]
    public class NoteToCategory : ObjectBase, IEquatable<NoteToCategory>
    {
        private Guid _noteId;
        private Guid _categoryId;

        // nameof ties the attribute string to the property name, so renaming the property also
        // changes the name that the Field attribute carries.
        [Field(nameof(NoteId))]
        [DataMember]
        public Guid NoteId
        {
            get { return _noteId; }
            set { _noteId = value; }
        }
        [Field(nameof(CategoryId))]
        [DataMember]
        public Guid CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        // Compares the link ids only after the base class agrees. This overload is not virtual, so
        // a history instance reached through a NoteToCategory-typed reference is compared here,
        // and its OriginalId and Operation are not checked.
        public bool Equals(NoteToCategory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return NoteId == other.NoteId && CategoryId == other.CategoryId;
        }

        // The exact GetType test means a NoteToCategory and a NoteToCategoryHistory never match
        // here, even with equal ids. This keeps the result the same whichever side the call starts
        // from.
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
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (NoteToCategory)obj;
            return Equals(o);
        }

        // ReferenceEquals is used so these checks do not re-enter the operators. Two null
        // references are equal, and a single null operand gives false without calling Equals.
        public static bool operator ==(NoteToCategory obj1, NoteToCategory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCategory obj1, NoteToCategory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToCategory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCategory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        // Calls Equals on the typed operand, so the virtual Equals(object) decides the result
        // regardless of operand order.
        public static bool operator ==(object obj1, NoteToCategory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToCategory obj2)
        {
            return !(obj1 == obj2);
        }

        // unchecked lets the multiply wrap instead of throwing in a checked build. Example: base
        // hash 1, NoteId hash 2 and CategoryId hash 3 give (1*397)^2 = 399, then 399*397 = 158403,
        // then 158403^3 = 158400. The ids are settable, so changing them changes the hash of an
        // instance already stored as a set entry or dictionary key.
        public override int GetHashCode()
        {
            unchecked
            {
                return (((base.GetHashCode() * 397) ^ NoteId.GetHashCode()) * 397) ^ CategoryId.GetHashCode();
            }
        }

        public NoteToCategory()
        {
        }

    }

    [Serializable]
    [DataContract]
    public class NoteToCategoryHistory : NoteToCategory, IHistoryBase
    {
        private Guid _originalId;
        [DataMember]
        public Guid OriginalId
        {
            get { return _originalId; }
            set { _originalId = value; }
        }
        private AccessOperation _operation;
        [DataMember]
        public AccessOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        /// <summary>
        /// The cast selects NoteToCategory's typed Equals, so the base state and both link ids must
        /// match before OriginalId and Operation are looked at.
        /// </summary>
        public bool Equals(NoteToCategoryHistory other)
        {
            if (!base.Equals((NoteToCategory)other))
            {
                return false;
            }
            return OriginalId == other.OriginalId && Operation == other.Operation;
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
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (NoteToCategoryHistory)obj;
            return Equals(o);
        }

        /// <summary>
        /// Redeclared so that two history-typed operands reach the history Equals. The inherited
        /// NoteToCategory operators would call the non-virtual base overload and skip OriginalId
        /// and Operation.
        /// </summary>
        public static bool operator ==(NoteToCategoryHistory obj1, NoteToCategoryHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCategoryHistory obj1, NoteToCategoryHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToCategoryHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCategoryHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToCategoryHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToCategoryHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (((base.GetHashCode() * 397) ^ OriginalId.GetHashCode()) * 397) ^ Operation.GetHashCode();
            }
        }

        public NoteToCategoryHistory()
        {
        }
    }

    /// <summary>
    /// Carries the same id pair as NoteToCategory but derives from GuidIdSyncHeader instead, so
    /// Equals(object) between the two types returns false.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteToCategorySyncHeader : GuidIdSyncHeader
    {
        private Guid _categoryId;
        [DataMember]
        public Guid CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }
        private Guid _noteId;
        [DataMember]
        public Guid NoteId
        {
            get { return _noteId; }
            set { _noteId = value; }
        }

        public bool Equals(NoteToCategorySyncHeader other)
        {
            if (!base.Equals((GuidIdSyncHeader)other))
            {
                return false;
            }
            return CategoryId == other.CategoryId && NoteId == other.NoteId;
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
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (NoteToCategorySyncHeader)obj;
            return Equals(o);
        }

        public static bool operator ==(NoteToCategorySyncHeader obj1, NoteToCategorySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCategorySyncHeader obj1, NoteToCategorySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToCategorySyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCategorySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToCategorySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToCategorySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixes in CategoryId before NoteId, the reverse of NoteToCategory's order. Each step
        /// multiplies before the XOR, so the order matters, and the same ids generally hash
        /// differently in the two types.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return (((base.GetHashCode() * 397) ^ CategoryId.GetHashCode()) * 397) ^ NoteId.GetHashCode();
            }
        }

        public NoteToCategorySyncHeader()
        {
        }
    }
}
