/*
 * Holds a note id and a contact id as a serializable record, with a history subclass adding
 * OriginalId and Operation and a GuidIdSyncHeader-based header carrying the same two ids. In every
 * type, Equals(object) filters by reference, null and exact runtime type before calling a typed
 * Equals. That typed Equals asks the base class first and then compares its own fields. The ==/!=
 * overloads return early on identity or a single null and otherwise defer to Equals. GetHashCode
 * folds the same fields into the base hash with a multiply by 397 and an XOR.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// [DataContract] serializes only the [DataMember] properties, while [Serializable] formatters
    /// use the private fields. Both need updating when state is added.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item(nameof(NoteToContact), false, new string[] { })]
    public class NoteToContact : ObjectBase, IEquatable<NoteToContact>
    {
        private Guid _noteId;
        private Guid _contactId;

        // The Field name comes from nameof, so it follows any rename of the property.
        [Field(nameof(NoteId))]
        [DataMember]
        public Guid NoteId
        {
            get { return _noteId; }
            set { _noteId = value; }
        }

        [Field(nameof(ContactId))]
        [DataMember]
        public Guid ContactId
        {
            get { return _contactId; }
            set { _contactId = value; }
        }

        // The base class is consulted first, so the contact link counts as equal only when the
        // base state also matches. The overload is non-virtual, so a NoteToContactHistory compared
        // through a NoteToContact reference is judged on these fields alone.
        public bool Equals(NoteToContact other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return NoteId == other.NoteId && ContactId == other.ContactId;
        }

        // Requiring an identical GetType keeps equality symmetric between NoteToContact and its
        // history subclass: the two never match through this override.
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
            var o = (NoteToContact)obj;
            return Equals(o);
        }

        // ReferenceEquals keeps these checks from recursing into the operators. Both null gives
        // true, and one null gives false.
        public static bool operator ==(NoteToContact obj1, NoteToContact obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToContact obj1, NoteToContact obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToContact obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToContact obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        // Puts the typed operand on the left of Equals, so the result does not depend on which
        // side of == the NoteToContact is written.
        public static bool operator ==(object obj1, NoteToContact obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToContact obj2)
        {
            return !(obj1 == obj2);
        }

        // Example: base hash 3, NoteId hash 1 and ContactId hash 2 give (3*397)^1 = 1190, then
        // 1190*397 = 472430, then 472430^2 = 472428. unchecked wraps larger products instead of
        // throwing. Setting NoteId or ContactId on an instance held as a hash key changes its
        // hash.
        public override int GetHashCode()
        {
            unchecked
            {
                return (((base.GetHashCode() * 397) ^ NoteId.GetHashCode()) * 397) ^ ContactId.GetHashCode();
            }
        }

        public NoteToContact()
        {
        }

    }

    /// <summary>
    /// A NoteToContact plus OriginalId and Operation. Equal only when the inherited fields and
    /// these two all match.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteToContactHistory : NoteToContact, IHistoryBase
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
        /// The cast to NoteToContact binds the base typed Equals, which checks base state and both
        /// link ids before OriginalId and Operation are compared.
        /// </summary>
        public bool Equals(NoteToContactHistory other)
        {
            if (!base.Equals((NoteToContact)other))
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
            var o = (NoteToContactHistory)obj;
            return Equals(o);
        }

        /// <summary>
        /// Needed so that two history-typed operands use the history Equals. The inherited
        /// operators would stop at the non-virtual NoteToContact comparison.
        /// </summary>
        public static bool operator ==(NoteToContactHistory obj1, NoteToContactHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToContactHistory obj1, NoteToContactHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToContactHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToContactHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToContactHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToContactHistory obj2)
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

        public NoteToContactHistory()
        {
        }
    }

    /// <summary>
    /// Holds the same pair as NoteToContact on GuidIdSyncHeader, so Equals(object) between the two
    /// types is false.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteToContactSyncHeader : GuidIdSyncHeader
    {
        private Guid _contactId;
        [DataMember]
        public Guid ContactId
        {
            get { return _contactId; }
            set { _contactId = value; }
        }
        private Guid _noteId;
        [DataMember]
        public Guid NoteId
        {
            get { return _noteId; }
            set { _noteId = value; }
        }

        /// <summary>
        /// Casting to GuidIdSyncHeader selects that class's typed Equals, so inherited header state
        /// is compared before ContactId and NoteId.
        /// </summary>
        public bool Equals(NoteToContactSyncHeader other)
        {
            if (!base.Equals((GuidIdSyncHeader)other))
            {
                return false;
            }
            return ContactId == other.ContactId && NoteId == other.NoteId;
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
            var o = (NoteToContactSyncHeader)obj;
            return Equals(o);
        }

        public static bool operator ==(NoteToContactSyncHeader obj1, NoteToContactSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToContactSyncHeader obj1, NoteToContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToContactSyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToContactSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToContactSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixes in ContactId before NoteId, the reverse of NoteToContact. The multiply makes the
        /// order significant, so equal ids usually hash differently in the two types.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return (((base.GetHashCode() * 397) ^ ContactId.GetHashCode()) * 397) ^ NoteId.GetHashCode();
            }
        }

        public NoteToContactSyncHeader()
        {
        }
    }
}
