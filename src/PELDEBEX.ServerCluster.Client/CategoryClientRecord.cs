/*
 * Carries one category change message: the affected Category plus, depending on the message type,
 * either the users it is shared with or an entity relation, and optionally the previous parent,
 * the previous relation and an error text. Each constructor fills only the fields its kind of
 * message needs and leaves the rest null. Equality is value-based across all seven properties. The
 * == and != overloads route to Equals, so CategoryClientRecord-to-object comparisons give the same
 * answer in either argument order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Client
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [Serializable]
    [DataContract]
    public class CategoryClientRecord : IEquatable<CategoryClientRecord>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Category m_category;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Category m_oldParentCategory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private CategoryMessageType m_messageType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private List<Guid> m_shareToUsers;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private EntityRelation m_relation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private EntityRelation m_oldRelation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_exceptionMessage;

        [DataMember]
        public Category Category
        {
            get { return m_category; }
            set { m_category = value; }
        }

        [DataMember]
        public Category OldParentCategory
        {
            get { return m_oldParentCategory; }
            set { m_oldParentCategory = value; }
        }

        [DataMember]
        public CategoryMessageType MessageType
        {
            get { return m_messageType; }
            set { m_messageType = value; }
        }

        [DataMember]
        public List<Guid> ShareToUsers
        {
            get { return m_shareToUsers; }
            set { m_shareToUsers = value; }
        }

        [DataMember]
        public EntityRelation Relation
        {
            get { return m_relation; }
            set { m_relation = value; }
        }

        [DataMember]
        public EntityRelation OldRelation
        {
            get { return m_oldRelation; }
            set { m_oldRelation = value; }
        }

        [DataMember]
        public string ExceptionMessage
        {
            get { return m_exceptionMessage; }
            set { m_exceptionMessage = value; }
        }

        public CategoryClientRecord() {}

        /// <summary>
        /// Sets the user list and leaves Relation, OldParentCategory, OldRelation and
        /// ExceptionMessage null; ExceptionMessage is only ever set through its property.
        /// </summary>
        public CategoryClientRecord(Category category, CategoryMessageType messageType, List<Guid> users)
        {
            Category = category;
            MessageType = messageType;
            ShareToUsers = users;
        }

        /// <summary>
        /// ShareToUsers stays null here, and Equals and GetHashCode pass that null on to
        /// EquatableUtils as is.
        /// </summary>
        public CategoryClientRecord(Category category, CategoryMessageType messageType, EntityRelation er)
        {
            Category = category;
            MessageType = messageType;
            Relation = er;
        }

        /// <summary>
        /// Same as the user-list constructor but also records the previous parent category.
        /// </summary>
        public CategoryClientRecord(Category category, Category oldParent, CategoryMessageType messageType, List<Guid> users)
        {
            Category = category;
            OldParentCategory = oldParent;
            MessageType = messageType;
            ShareToUsers = users;
        }

        /// <summary>
        /// Stores both the new and the previous relation; ShareToUsers and OldParentCategory stay
        /// null.
        /// </summary>
        public CategoryClientRecord(Category category, CategoryMessageType messageType, EntityRelation newRelation, EntityRelation oldRelation)
        {
            Category = category;
            MessageType = messageType;
            Relation = newRelation;
            OldRelation = oldRelation;
        }

        /// <summary>
        /// Compares all seven properties: the four object-typed ones use their own types' ==
        /// operators, and the user lists go through EquatableUtils.IsListEqual.
        /// </summary>
        public bool Equals(CategoryClientRecord other)
        {
            if (ReferenceEquals(other, this)) return true;
            // This null test binds to operator ==(CategoryClientRecord, CategoryClientRecord),
            // which returns false for a null side before it ever calls Equals, so it does not
            // recurse.
            if (other == null) return false;

            return Category == other.Category && OldParentCategory == other.OldParentCategory
                && MessageType == other.MessageType && EquatableUtils.IsListEqual(ShareToUsers, other.ShareToUsers)
                && Relation == other.Relation && OldRelation == other.OldRelation
                && ExceptionMessage == other.ExceptionMessage;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            // An exact runtime type match is required, so an instance of a derived class never
            // equals a base-class instance through this path.
            if (obj.GetType() != GetType()) return false;

            var o = (CategoryClientRecord)obj;
            return Equals(o);
        }

        public static bool operator ==(CategoryClientRecord obj1, CategoryClientRecord obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(CategoryClientRecord obj1, CategoryClientRecord obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Here obj1.Equals(obj2) binds to Equals(object), so an argument of any other type fails
        /// the type check and yields false.
        /// </summary>
        public static bool operator ==(CategoryClientRecord obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(CategoryClientRecord obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirror of the previous overload; it calls obj2.Equals(obj1), so argument order does not
        /// change the result.
        /// </summary>
        public static bool operator ==(object obj1, CategoryClientRecord obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || (object) obj2 == null) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, CategoryClientRecord obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Each step multiplies by 397 and XORs in the next hash, because * binds tighter than ^;
        /// unchecked lets the product wrap instead of throwing. For example, h = 1 and a
        /// MessageType hash of 2 give 397 ^ 2 = 399. Category is not folded in, so records that
        /// differ only in Category share a hash while Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int h = EquatableUtils.GetObjectHashCode(OldParentCategory);
                h = h * 397 ^ MessageType.GetHashCode();
                h = h * 397 ^ EquatableUtils.GetListHashCode(ShareToUsers);
                h = h * 397 ^ EquatableUtils.GetObjectHashCode(Relation);
                h = h * 397 ^ EquatableUtils.GetObjectHashCode(OldRelation);
                // A null message contributes 0.
                h = h * 397 ^ (ExceptionMessage != null ? ExceptionMessage.GetHashCode() : 0);
                return h;
            }
        }
    }
}
