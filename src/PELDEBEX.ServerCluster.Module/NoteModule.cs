/*
 * Defines serializable data-contract types for notes. They are a note-type record with value
 * equality, a history variant that adds an original id and an operation, a sync header that
 * carries a name, and the view and view-model classes that present a note or a list of notes. The
 * three equality types follow one pattern. Equals(object) rejects any object whose runtime type
 * differs, the typed Equals checks the base class before comparing its own fields, and three ==
 * overloads settle reference identity and null before delegating to Equals. GetHashCode mixes the
 * base hash with the same fields through repeated multiply-by-397 and XOR, so the hash tracks what
 * Equals compares.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A named, ordered category for notes that can carry a color and be flagged as the default.
    /// Its equality covers ObjectBase equality plus all four of its own fields.
    /// </summary>
    [Item("NoteType", false, new string[] { })]
    [Serializable]
    [DataContract]
    public class NoteType : ObjectBase, IEquatable<NoteType>, IDefault, IOrderIndex, IName
    {
        private string m_name;
        private bool m_isDefault;
        private int m_orderIndex;
        // Kept as a plain string; no format check is made on assignment.
        private string m_color;

        [Field("Name")]
        [DataMember]
        public string Name
        {
            get { return m_name; }
            // Every persisted property here writes through SetValue rather than assigning the
            // field directly.
            set { SetValue(ref m_name, value); }

        }

        [Field("IsDefault")]
        [DataMember]
        public bool IsDefault
        {
            get
            {
                return m_isDefault;
            }
            set
            {
                SetValue(ref m_isDefault, value);
            }
        }

        [DataMember]
        [Field("OrderIndex")]
        public int OrderIndex
        {
            get { return m_orderIndex; }
            set { SetValue(ref m_orderIndex, value); }
        }

        [Field("Color")]
        [DataMember]
        public string Color
        {
            get
            {
                return m_color;
            }
            set { SetValue(ref m_color, value); }
        }

        // Returns Name as it is, so a type with no name gives null.
        public override string ToString()
        {
            return Name;
        }

        // The fields are compared only after the base comparison passes. String == is ordinal and
        // case-sensitive, and two null Names count as equal.
        public bool Equals(NoteType other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return Name == other.Name && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex && Color == other.Color;
        }

        // The exact GetType check means a NoteType and a NoteTypeHistory with identical fields are
        // not equal here, so subclasses never match their base.
        public override bool Equals(object obj)
        {
            if (obj == (object)this)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            var o = (NoteType)obj;
            return this.Equals(o);
        }

        // Checking references first makes null == null true; if only one side is null the result
        // is false before Equals could be called on it.
        public static bool operator ==(NoteType obj1, NoteType obj2)
        {
            // check whether arguments are the same object
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            // check whether arguments are null
            if ((((object)obj1 == null) || ((object)obj2 == null)))
            {
                return false;
            }
            // execute Equals method for input values
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteType obj1, NoteType obj2)
        {
            return !(obj1 == obj2);
        }

        // Because obj2 is typed object, obj1.Equals(obj2) binds to Equals(object), so the runtime
        // type check applies to this overload too.
        public static bool operator ==(NoteType obj1, object obj2)
        {
            // check whether arguments are the same object
            if ((object)obj1 == obj2)
            {
                return true;
            }
            // check whether arguments are null
            if ((((object)obj1 == null) || (obj2 == null)))
            {
                return false;
            }
            // execute Equals method for input values
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteType obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        // The call is made on obj2, the NoteType side, so a NoteType written on the right gives
        // the same result as on the left.
        public static bool operator ==(object obj1, NoteType obj2)
        {
            // check whether arguments are the same object
            if (obj1 == (object)obj2)
            {
                return true;
            }
            // check whether arguments are null
            if ((obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }
            // execute Equals method for input values
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteType obj2)
        {
            return !(obj1 == obj2);
        }

        // Multiplication binds tighter than ^, so each step is (previous * 397) ^ next field,
        // ending with Color. In the default unchecked context, overflow wraps instead of throwing.
        // It mixes the same fields Equals compares, so equal instances hash alike whenever the
        // base hash agrees with the base equality.
        public override int GetHashCode()
        {
            return ((((((base.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode(Name)) * 397) ^ IsDefault.GetHashCode()) * 397) ^ OrderIndex.GetHashCode()) * 397 ^ EquatableUtils.GetObjectHashCode(Color);
        }


    }

    /// <summary>
    /// A NoteType snapshot that also records OriginalId and Operation. Two histories are equal only
    /// if these match along with every inherited NoteType field.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteTypeHistory : NoteType, IHistoryBase
    {

        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(NoteTypeHistory other)
        {
            // The cast makes the typed NoteType.Equals overload the one chosen, so the inherited
            // field comparison runs before the two history fields.
            if (!base.Equals((NoteType)other))
            {
                return false;
            }

            // Both values are compared with ==; for a Guid that compares the value, not a
            // reference.
            return this.OriginalId == other.OriginalId && this.Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            var o = (NoteTypeHistory)obj;
            return this.Equals(o);
        }

        /// <summary>
        /// These exact-type operators match NoteType's: references first, then null, then the typed
        /// Equals.
        /// </summary>
        public static bool operator ==(NoteTypeHistory obj1, NoteTypeHistory obj2)
        {
            // check whether arguments are the same object
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            // check whether arguments are null
            if ((((object)obj1 == null) || ((object)obj2 == null)))
            {
                return false;
            }
            // execute Equals method for input values
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteTypeHistory obj1, NoteTypeHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteTypeHistory obj1, object obj2)
        {
            // check whether arguments are the same object
            if ((object)obj1 == obj2)
            {
                return true;
            }
            // check whether arguments are null
            if ((((object)obj1 == null) || (obj2 == null)))
            {
                return false;
            }
            // execute Equals method for input values
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteTypeHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteTypeHistory obj2)
        {
            // check whether arguments are the same object
            if (obj1 == (object)obj2)
            {
                return true;
            }
            // check whether arguments are null
            if ((obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }
            // execute Equals method for input values
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteTypeHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Extends the inherited hash with OriginalId and then Operation, using the same 397 and
        /// XOR steps.
        /// </summary>
        public override int GetHashCode()
        {
            return ((base.GetHashCode() * 397) ^ this.OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }

    /// <summary>
    /// Extends GuidIdSyncHeader with a name. Unlike NoteType, its setter assigns the field directly
    /// without SetValue.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteTypeSyncHeader : GuidIdSyncHeader
    {
        private string m_name;

        [DataMember]
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// The base header comparison runs first; Name is then compared ordinally, and two nulls
        /// count as equal.
        /// </summary>
        public bool Equals(NoteTypeSyncHeader other)
        {
            if (!base.Equals((GuidIdSyncHeader)other))
            {
                return false;
            }

            return this.Name == other.Name;
        }

        /// <summary>
        /// The exact runtime type check again keeps subclasses of this header from comparing equal
        /// to it.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == (object)this)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            var o = (NoteTypeSyncHeader)obj;
            return this.Equals(o);
        }

        /// <summary>
        /// Same identity-then-null-then-Equals order as the other operator sets in this file.
        /// </summary>
        public static bool operator ==(NoteTypeSyncHeader obj1, NoteTypeSyncHeader obj2)
        {
            // check whether arguments are the same object
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            // check whether arguments are null
            if ((((object)obj1 == null) || ((object)obj2 == null)))
            {
                return false;
            }
            // execute Equals method for input values
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteTypeSyncHeader obj1, NoteTypeSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteTypeSyncHeader obj1, object obj2)
        {
            // check whether arguments are the same object
            if ((object)obj1 == obj2)
            {
                return true;
            }
            // check whether arguments are null
            if ((((object)obj1 == null) || (obj2 == null)))
            {
                return false;
            }
            // execute Equals method for input values
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteTypeSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteTypeSyncHeader obj2)
        {
            // check whether arguments are the same object
            if (obj1 == (object)obj2)
            {
                return true;
            }
            // check whether arguments are null
            if ((obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }
            // execute Equals method for input values
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteTypeSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Parsed as (base hash * 397) ^ hash of Name, so it changes with the same two inputs
        /// Equals uses.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name);
        }
    }

    /// <summary>
    /// An EntityView whose Type always reports EntityType.NoteType.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteView : EntityView
    {
        public override EntityType Type
        {
            get { return EntityType.NoteType; }
            // The setter is empty, so any assigned or deserialized value is discarded and the
            // getter keeps returning NoteType.
            set { }
        }
    }

    /// <summary>
    /// A flat list row for a note, holding its audit fields, type, subject and binary file id.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteListView : EntityListView
    {
        private NoteType m_type;
        private string m_subject;
        private Guid m_binaryFileId;

        public NoteListView() { }

        /// <summary>
        /// Copies the audit fields and the three note fields from the given note.
        /// </summary>
        public NoteListView(Note note)
        {
            this.Id = note.Id;
            this.Version = note.Version;
            this.CreatedBy = note.CreatedBy;
            this.CreatedOn = note.CreatedOn;
            this.ModifiedBy = note.ModifiedBy;
            this.ModifiedOn = note.ModifiedOn;
            this.OwnerId = note.OwnerId;
            // The two ownership properties are not set here, so a row built this way leaves them
            // null until a caller fills them.
            Type = note.Type;
            Subject = note.Subject;
            BinaryFileId = note.BinaryFileId;
        }

        [DataMember]
        public NoteType Type
        {
            get
            {
                return m_type;
            }
            set
            {
                this.SetValue(ref m_type, value);
            }
        }
        [DataMember]
        public string Subject
        {
            get
            {
                return m_subject;
            }
            set
            {
                this.SetValue(ref m_subject, value);
            }
        }
        [DataMember]
        public Guid BinaryFileId
        {
            get
            {
                return m_binaryFileId;
            }
            set
            {
                this.SetValue(ref m_binaryFileId, value);
            }
        }

        /// <summary>
        /// Returns Subject as it is, so a row with no subject gives null.
        /// </summary>
        public override string ToString()
        {
            return Subject;
        }

        /// <summary>
        /// nameof yields the property name as a string, so these constants follow a rename of the
        /// property.
        /// </summary>
        public const string PROPERTY_OWNERSHIPGIVENBYUSERNAME = nameof(OwnershipGivenByUserName);
        public const string PROPERTY_OWNERSHIPGIVENON = nameof(OwnershipGivenOn);

        /// <summary>Who handed the note to its owner, and when (shown by the notes' ownership list).</summary>
        [DataMember]
        public string OwnershipGivenByUserName { get; set; }

        /// <summary>
        /// Nullable so that no value can be held, which is its state after the Note constructor.
        /// </summary>
        [DataMember]
        public DateTime? OwnershipGivenOn { get; set; }
    }

    /// <summary>
    /// Wraps a list response of note rows; the response is passed straight to the base class.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteListViewModel : ListViewModelBase<NoteListView>
    {
        public NoteListViewModel(ListResponse<NoteListView> listViews) : base(listViews) { }
    }

    /// <summary>
    /// Wraps a single Note for display or editing, together with the note types offered for
    /// selection and flags for visible sections.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteViewModel : ViewModelBase<Note>
    {
        private bool m_showCreatedOn;
        private bool m_noteViewerVisible;
        private bool m_noteEditorVisible;

        /// <summary>
        /// Both visibility flags start true, while ShowCreatedOn keeps its default false.
        /// </summary>
        public NoteViewModel(Note note, IList<NoteType> noteTypes) : base(note)
        {
            // Keeps the caller's list reference. NoteTypes has only a private setter, used when
            // the view model is deserialized, so this constructor is the only other place the list is assigned.
            this.m_noteTypes = noteTypes;
            NoteViewerVisible = true;
            NoteEditorVisible = true;
        }

        /// <summary>
        /// The null-conditional access gives a null title when no entity is set, instead of
        /// throwing.
        /// </summary>
        public override string Title
        {
            get
            {
                return Entity?.Subject;
            }
        }

        private IList<NoteType> m_noteTypes;
        [DataMember]
        public IList<NoteType> NoteTypes
        {
            get
            {
                return this.m_noteTypes;
            }
            private set
            {
                this.m_noteTypes = value;
            }
        }


        /// <summary>
        /// It is false unless a caller sets it, because the constructor leaves it alone.
        /// </summary>
        [DataMember]
        public bool ShowCreatedOn
        {
            get
            {
                return m_showCreatedOn;
            }
            set
            {
                this.SetValue(ref m_showCreatedOn, value);
            }
        }

        [DataMember]
        public bool NoteViewerVisible
        {
            get
            {
                return m_noteViewerVisible;
            }
            set
            {
                this.SetValue(ref m_noteViewerVisible, value);
            }
        }
        [DataMember]
        public bool NoteEditorVisible
        {
            get
            {
                return m_noteEditorVisible;
            }
            set
            {
                this.SetValue(ref m_noteEditorVisible, value);
            }
        }
    }
}
