/*
 * Holds one note's content, its links to other records and its sharing list, as a serializable
 * entity built on EntityBase. Scalar members go through private backing fields and the base
 * class's SetValue. The id lists and the related-item groups are plain auto-properties that the
 * constructor fills with empty lists. RelatedItems flattens the seven related-item groups into one
 * list on demand. Equality and hashing cover the same scalar members, id lists and sharing list,
 * and leave out the related-item groups and TypeId.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Encapulates the note data for business logic and communication.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("Note")]
    public class Note: EntityBase, IEquatable<Note>, IIndex, ISharedToUsers
    {
        #region Private members
        /// <summary>
        /// Backing fields for the properties below; write them through the property setters so each
        /// change passes through SetValue rather than being assigned directly.
        /// </summary>
        private NoteType m_type;
        private string m_subject;
        private Guid m_binaryFileId;
        private Guid m_commentId;
        private string m_newHtml;
        private string m_originalHtml;
        #endregion

        #region Public properties
        /// <summary>
        /// Note type.
        /// </summary>
        [DataMember]
        public NoteType Type
        {
            get { return m_type; }
            // SetValue receives the field by reference, the new value and a lambda that identifies
            // the Type property to the base class.
            set { SetValue(ref m_type, value, () => Type); }
        }

        /// <summary>
        /// The note subject.
        /// </summary>
        [Field("Subject")]
        [DataMember]
        public string Subject
        {
            get { return m_subject; }
            set { SetValue(ref m_subject, value, () => Subject); }
        }

        /// <summary>
        /// The binaryFileId of note.
        /// </summary>
        [DataMember]
        [Field("BinaryFileId")]
        public Guid BinaryFileId
        {
            get { return m_binaryFileId; }
            set { SetValue(ref m_binaryFileId, value, () => BinaryFileId); }
        }

        /// <summary>
        /// The commentId of note.
        /// </summary>
        [DataMember]
        [Field("CommentId")]
        public Guid CommentId
        {
            get { return m_commentId; }
            set { SetValue(ref m_commentId, value, () => CommentId); }
        }

        /// <summary>
        /// The new Html of note.
        /// </summary>
        [DataMember]
        public string NewHtml
        {
            get { return m_newHtml; }
            set { SetValue(ref m_newHtml, value, () => NewHtml); }
        }

        /// <summary>
        /// The original Html of note.
        /// </summary>
        [DataMember]
        public string OriginalHtml
        {
            get { return m_originalHtml; }
            set { SetValue(ref m_originalHtml, value, () => OriginalHtml); }
        }

        /// <summary>
        /// The seven id lists from here down start empty in the constructor. Each is compared with
        /// IsListEqual in Equals and hashed with GetListHashCode.
        /// </summary>
        [DataMember]
        public IList<Guid> CategoryIds { get; set; }

        [DataMember]
        public IList<Guid> CompanyIds { get; set; }

        [DataMember]
        public IList<Guid> ContactIds { get; set; }

        [DataMember]
        public IList<Guid> ProjectIds { get; set; }

        [DataMember]
        public IList<Guid> OpportunityIds { get; set; }

        [DataMember]
        public IList<Guid> TaskIds { get; set; }

        [DataMember]
        public IList<Guid> PhoneIds { get; set; }

        [DataMember]
        public IndexStatus IndexStatus { get; set; }

        /// <summary>
        /// The seven EntityView groups from here down start empty and feed RelatedItems. They take
        /// no part in Equals or GetHashCode, so two notes that differ only in these groups compare
        /// equal.
        /// </summary>
        [DataMember]
        public IList<EntityView> Calendars { get; set; } 

        [DataMember]
        public IList<EntityView> Documents { get; set; }

        [DataMember]
        public IList<EntityView> Emails { get; set; }

        [DataMember]
        public IList<EntityView> Tasks { get; set; }

        [DataMember]
        public IList<EntityView> Opportunities { get; set; }

        [DataMember]
        public IList<EntityView> Invoices { get; set; }

        [DataMember]
        public IList<EntityView> Phones { get; set; }

        /// <summary>
        /// Not a DataMember, so data contract serialization leaves it out; it is rebuilt from the
        /// groups on every read.
        /// </summary>
        public IList<EntityView> RelatedItems
        {
            get
            {
                // A new list is built on each read, so adding to or removing from the result
                // leaves the groups unchanged, though the EntityView items themselves are shared.
                var result = new List<EntityView>();
                // Items appear group by group in this fixed order; for example, one calendar and
                // two emails give three items, with the calendar first. A null group makes
                // AddRange throw ArgumentNullException, so each group must stay non-null.
                result.AddRange(Calendars);
                result.AddRange(Documents);
                result.AddRange(Emails);
                result.AddRange(Tasks);
                result.AddRange(Opportunities);
                result.AddRange(Invoices);
                result.AddRange(Phones);
                return result;
            }
        }
        #endregion
        
        #region Constructors
        /// <summary>
        /// Returns an instance of a Note class.
        /// </summary>
        public Note()
        {
            // Lists with Guids
            CategoryIds = new List<Guid>();
            CompanyIds = new List<Guid>();
            ContactIds = new List<Guid>();
            ProjectIds = new List<Guid>();
            OpportunityIds = new List<Guid>();
            TaskIds = new List<Guid>();
            PhoneIds = new List<Guid>();

            // Lists with EntityViews
            Calendars = new List<EntityView>();
            Documents = new List<EntityView>();
            Emails = new List<EntityView>();
            Tasks = new List<EntityView>();
            Opportunities = new List<EntityView>();
            Invoices = new List<EntityView>();
            Phones = new List<EntityView>();

            // SharedToUsers is declared below the equality region but is initialized here with the
            // other lists and is included in Equals and GetHashCode.
            SharedToUsers = new List<Guid>();
        }
        #endregion

        #region Comparison, equality, cloning and disposal methods
        /// <summary>
        /// Checks the parameter for equality with the object.
        /// </summary>
        /// <param name="other">The other Note object.</param>
        /// <returns>Returns a boolean value indicating if the other object is equal to this. Returns false if the other value is null.</returns>
        public bool Equals(Note other)
        {
            // The base comparison runs first and short-circuits, so a difference in inherited
            // members returns false before any field here is read.
            if (! base.Equals(other))
                return false;

            // Strings compare with ==, which is ordinal and case-sensitive and treats two nulls as
            // equal; every id list, including SharedToUsers, goes through IsListEqual.
            return (Type == other.Type) &&
                   (Subject == other.Subject) &&
                   (BinaryFileId == other.BinaryFileId) &&
                   (CommentId == other.CommentId) &&
                   (OriginalHtml == other.OriginalHtml) &&
                   (NewHtml == other.NewHtml) &&
                   (CategoryIds.IsListEqual(other.CategoryIds)) &&
                   (CompanyIds.IsListEqual(other.CompanyIds)) &&
                   (ContactIds.IsListEqual(other.ContactIds)) &&
                   (ProjectIds.IsListEqual(other.ProjectIds)) &&
                   (OpportunityIds.IsListEqual(other.OpportunityIds)) &&
                   (TaskIds.IsListEqual(other.TaskIds)) &&
                   (PhoneIds.IsListEqual(other.PhoneIds)) &&
                   (SharedToUsers.IsListEqual(other.SharedToUsers)) &&
                   (IndexStatus == other.IndexStatus);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(null, obj)) return false;
            // An exact runtime type match is required, so a Note never equals a NoteHistory
            // through this overload even with identical data, and the cast below cannot fail.
            if (obj.GetType() != GetType()) return false;
            var other = (Note)obj;
            return Equals(other);
        }

        public static bool operator ==(Note obj1, Note obj2)
        {
            // The same instance, or two null references, count as equal; exactly one null is
            // unequal; only then does the field comparison run.
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Note obj1, Note obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Note obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            // With an object right-hand side this calls the Equals(object) override, so the
            // exact-type check applies.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Note obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Note obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            // The Note operand makes the Equals call, giving the same result as the operator with
            // the operands swapped.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Note obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Under unchecked, the steps wrap on overflow instead of throwing in a checked build.
            // Each step multiplies the running value by 397 and XORs in the next member's hash;
            // for example, a running value of 1 and a member hash of 5 give (1*397)^5 = 392.
            unchecked
            {
                int hashCode = base.GetHashCode();
                // The same members Equals compares are hashed here, in the same order; keep the
                // two in step when adding a field. Because these are settable, changing a note
                // while it is a key in a hashed collection leaves it filed under its old hash.
                hashCode = (hashCode * 397) ^ Type.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ Subject.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ BinaryFileId.GetHashCode();
                hashCode = (hashCode * 397) ^ CommentId.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalHtml.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ NewHtml.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ CategoryIds.GetListHashCode();
                hashCode = (hashCode * 397) ^ CompanyIds.GetListHashCode();
                hashCode = (hashCode * 397) ^ ContactIds.GetListHashCode();
                hashCode = (hashCode * 397) ^ ProjectIds.GetListHashCode();
                hashCode = (hashCode * 397) ^ OpportunityIds.GetListHashCode();
                hashCode = (hashCode * 397) ^ TaskIds.GetListHashCode();
                hashCode = (hashCode * 397) ^ PhoneIds.GetListHashCode();
                hashCode = (hashCode * 397) ^ SharedToUsers.GetListHashCode();
                hashCode = (hashCode * 397) ^ IndexStatus.GetHashCode();
                return hashCode;
            }
        }
        #endregion

        [DataMember]
        public IList<Guid> SharedToUsers { get; set; }

        /// <summary>
        /// Private, with a Field attribute but no DataMember, so data contract serialization skips
        /// it, and it is left out of Equals and GetHashCode.
        /// </summary>
        [Field("TypeId")]
        private Guid TypeId { get; set; }
    }
}
