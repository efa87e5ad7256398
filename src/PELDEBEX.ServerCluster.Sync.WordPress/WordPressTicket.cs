/*
 * Holds a ticket record as a serializable data contract. Each property is tagged with a
 * WordPressMapping admin label, tagged with a field label, or left unmapped. Value equality covers
 * every field. The typed Equals checks the base entity first and then all thirty-three own
 * properties, handing the reply list to EquatableUtils.IsListEqual. Equals(object) and the three
 * == and != pairs all reach it after reference and null checks, and GetHashCode folds the same
 * fields in the same order. Two small companion types follow: a header pair keyed by long, and a
 * history variant that adds the original id and the operation to equality and hashing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    ///  WordPressTicket class
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressTicket:WordPressEntity
    {
       

        #region Properties

        /// <summary>
        /// Ticket Id
        /// </summary>
        [DataMember]
        [WordPressMapping(FieldLabel = "Ticket ID")]
        public int TicketId { get; set; }

        /// <summary>
        /// Ticket Url
        /// </summary>
        [WordPressMapping(FieldLabel = "Ticket Url")]
        [DataMember]
        public string TicketUrl { get; set; }

        /// <summary>
        /// 是否Notification
        /// </summary>
        [DataMember]
        public bool Notification { get; set; }

        /// <summary>
        /// 状态Status
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "status")]
        public String TicketStatus { get; set; }

        /// <summary>
        /// First Name
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "firstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// 姓Last Name
        /// </summary>
        [WordPressMapping(AdminLabel = "lastName")]
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Email
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "email")]
        public string EmailAddress { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        [WordPressMapping(AdminLabel = "phone")]
        [DataMember]
        public string PhoneNumber { get; set; }

        /// <summary>
        ///类别 Category
        /// </summary>
        [WordPressMapping(AdminLabel = "category")]
        [DataMember]
        public string Category { get; set; }

        /// <summary>
        ///Subject
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "subject")]
        public string Subject { get; set; }

        /// <summary>
        ///  Assigned To UserID
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "assignedto")]
        public Guid AssignedTo { get; set; }

        /// <summary>
        /// Assigned To
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "assignedtocomments")]
        public string AssignedToComments { get; set; }

        /// <summary>
        /// User Role
        /// </summary>
        [DataMember]
        [WordPressMapping(FieldLabel = "User Role")]
        public string UserRole { get; set; }

        /// <summary>
        /// Posted By
        /// </summary>
        [WordPressMapping(AdminLabel = "postedBy")]
        [DataMember]
        public string PostedBy { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        [WordPressMapping(FieldLabel = "Date Created")]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        [WordPressMapping(FieldLabel = "Unix Date Created")]
        public long UnixCreateDate { get; set; }

        /// <summary>
        /// Date Modified
        /// </summary>
        [DataMember]
        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// Unix Date Modified
        /// </summary>
        [DataMember]
        public long UnixUpdateDate { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        [WordPressMapping(AdminLabel = "message")]
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Attachments
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "attachedFile")]
        public string AttachFile { get; set; }

        /// <summary>
        /// Replies
        /// </summary>
        [WordPressMapping(AdminLabel = "replies")]
        [DataMember]
        public IList<WordPressTicketReply> Replies { get; set; }
        /// <summary>
        /// Is Replied
        /// </summary>
        [DataMember]
        [WordPressMapping(FieldLabel = "Is Replied")]
        public bool IsReplied { get; set; }

        /// <summary>
        /// Is Create Entry
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "isCreateEntry")]
        public bool IsCreateEntry { get; set; }
        /// <summary>
        /// On Behalf
        /// </summary>
        [WordPressMapping(AdminLabel = "onBehalf")]
        [DataMember]
        public string OnBehalf { get; set; }


        /// <summary>
        /// Replied UserID
        /// </summary>
        [WordPressMapping(FieldLabel = "Replied UserID")]
        [DataMember]
        public string RepliedUserId { get; set; }

        /// <summary>
        /// Due Date
        /// </summary>
        [DataMember]
        public DateTime DueDate { get; set; }

        /// <summary>
        /// Delivery Date
        /// </summary>
        [DataMember]
        public DateTime? DeliveryStartTime { get; set; }

        /// <summary>
        /// Delivery Time
        /// </summary>
        [DataMember]
        public DateTime? DeliveryEndTime { get; set; }

        /// <summary>
        /// Customer
        /// </summary>
        [DataMember]
        public Guid ContactId { get; set; }

        /// <summary>
        /// Customer
        /// </summary>
        [DataMember]
        public Guid CompanyId { get; set; }

        /// <summary>
        /// Assignee
        /// </summary>
        [DataMember]
        public Guid OwnerId { get; set; }

        /// <summary>
        /// Default currency
        /// </summary>
        [DataMember]
        public string Currency { get; set; }

        /// <summary>
        /// Ticket Comment
        /// </summary>
        [DataMember]
        public string Comment { get; set; }

        #endregion

        #region Equality Members

        /// <summary>
        /// Compares two tickets field by field after the base entity check. Strings compare
        /// ordinally and case-sensitively. DateTime values compare by ticks only, so their Kind is
        /// ignored. The nullable delivery times count as equal when both are null. A property added
        /// to the class must also be added here and to GetHashCode, which folds the same fields in
        /// the same order.
        /// </summary>
        public bool Equals(WordPressTicket other)
        {
            // A mismatch in the base entity's fields returns false before the long field chain
            // below runs.
            if (!base.Equals(other))
                return false;

            // The && chain stops at the first differing field. Replies goes through
            // EquatableUtils.IsListEqual, because == on an IList reference only tells whether both
            // sides are the same list object.
            return TicketId == other.TicketId && TicketUrl == other.TicketUrl && Notification == other.Notification &&
                   TicketStatus == other.TicketStatus && FirstName == other.FirstName && LastName == other.LastName &&
                   EmailAddress == other.EmailAddress && PhoneNumber == other.PhoneNumber && Category == other.Category &&
                   Subject == other.Subject && AssignedTo == other.AssignedTo &&
                   AssignedToComments == other.AssignedToComments && UserRole == other.UserRole &&
                   PostedBy == other.PostedBy && CreateDate == other.CreateDate &&
                   UnixCreateDate == other.UnixCreateDate && UpdateDate == other.UpdateDate && UnixUpdateDate == other.UnixUpdateDate &&
                   Message == other.Message && AttachFile == other.AttachFile &&
                   EquatableUtils.IsListEqual(Replies, other.Replies) && IsReplied == other.IsReplied &&
                   IsCreateEntry == other.IsCreateEntry && OnBehalf == other.OnBehalf &&
                   RepliedUserId == other.RepliedUserId && DueDate == other.DueDate &&
                   DeliveryStartTime == other.DeliveryStartTime && DeliveryEndTime == other.DeliveryEndTime &&
                   ContactId == other.ContactId && CompanyId == other.CompanyId && OwnerId == other.OwnerId &&
                   Currency == other.Currency && Comment == other.Comment;
        }

        #endregion

        #region operator Members

        /// <summary>
        /// The exact runtime type must match, so an instance of a derived type never equals a plain
        /// WordPressTicket through this path, even when every field is the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The same reference skips the field comparison entirely.
            if (ReferenceEquals(obj, this))
                return true;
            // The is null pattern tests the reference directly and does not invoke the overloaded
            // == operators declared below.
            if (obj is null)
                return false;
            if (obj.GetType() != GetType())
                return false;
            // The cast cannot fail here because the type check above guarantees obj is exactly
            // this type.
            var objToCompare = (WordPressTicket)obj;
            // Because the argument is now typed as WordPressTicket, overload resolution picks the
            // typed Equals rather than calling this method again.
            return Equals(objToCompare);
        }

        /// <summary>
        /// The reference check comes first, so two nulls compare equal and Equals is never called
        /// on a null left operand. When exactly one side is null, the result is false.
        /// </summary>
        public static bool operator ==(WordPressTicket obj1, WordPressTicket obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Defined as the negation of == so that the two operators can never disagree.
        /// </summary>
        public static bool operator !=(WordPressTicket obj1, WordPressTicket obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// In this mixed form, obj2 goes to Equals(object), which returns false unless obj2 is
        /// exactly the same runtime type.
        /// </summary>
        public static bool operator ==(WordPressTicket obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTicket obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The arguments are swapped at the call so that Equals runs on the operand known to be a
        /// WordPressTicket. The result still depends on the exact-type check in Equals(object).
        /// </summary>
        public static bool operator ==(object obj1, WordPressTicket obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressTicket obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Starts from the base entity hash. For each field it multiplies the running value by 397
        /// and XORs in that field's hash, so the order of the fields changes the result. For
        /// example, a running value of 1 and a TicketId of 5 give 1*397 = 397, then 397 ^ 5 = 392.
        /// In the default unchecked context the multiplication wraps on overflow instead of
        /// throwing.
        /// </summary>
        public override int GetHashCode()
        {
            var result = base.GetHashCode();
            result = (result * 397) ^ TicketId.GetHashCode();
            // Reference-typed fields go through the GetObjectHashCode extension, while value-typed
            // fields call GetHashCode directly.
            result = (result * 397) ^ TicketUrl.GetObjectHashCode();
            result = (result * 397) ^ Notification.GetHashCode();
            result = (result * 397) ^ TicketStatus.GetObjectHashCode();
            result = (result * 397) ^ FirstName.GetObjectHashCode();
            result = (result * 397) ^ LastName.GetObjectHashCode();
            result = (result * 397) ^ EmailAddress.GetObjectHashCode();
            result = (result * 397) ^ PhoneNumber.GetObjectHashCode();
            result = (result * 397) ^ Category.GetObjectHashCode();
            result = (result * 397) ^ Subject.GetObjectHashCode();
            result = (result * 397) ^ AssignedTo.GetHashCode();
            result = (result * 397) ^ AssignedToComments.GetObjectHashCode();
            result = (result * 397) ^ UserRole.GetObjectHashCode();
            result = (result * 397) ^ PostedBy.GetObjectHashCode();
            result = (result * 397) ^ CreateDate.GetHashCode();
            result = (result * 397) ^ UnixCreateDate.GetHashCode();
            result = (result * 397) ^ UpdateDate.GetHashCode();
            result = (result * 397) ^ UnixUpdateDate.GetHashCode();
            result = (result * 397) ^ Message.GetObjectHashCode();
            result = (result * 397) ^ AttachFile.GetObjectHashCode();
            // The reply list is hashed through GetListHashCode, which pairs with the IsListEqual
            // comparison in Equals.
            result = (result * 397) ^ Replies.GetListHashCode();
            result = (result * 397) ^ IsReplied.GetHashCode();
            result = (result * 397) ^ IsCreateEntry.GetHashCode();
            result = (result * 397) ^ OnBehalf.GetObjectHashCode();
            result = (result * 397) ^ RepliedUserId.GetObjectHashCode();
            result = (result * 397) ^ DueDate.GetHashCode();
            // Nullable<DateTime>.GetHashCode returns 0 when no value is set, so an unset delivery
            // time still takes part in the mixing step.
            result = (result * 397) ^ DeliveryStartTime.GetHashCode();
            result = (result * 397) ^ DeliveryEndTime.GetHashCode();
            result = (result * 397) ^ ContactId.GetHashCode();
            result = (result * 397) ^ CompanyId.GetHashCode();
            result = (result * 397) ^ OwnerId.GetHashCode();
            result = (result * 397) ^ Currency.GetObjectHashCode();
            result = (result * 397) ^ Comment.GetObjectHashCode();
            return result;
        }

        #endregion

        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public WordPressTicket()
        {               
        }     
    }

    /// <summary>
    /// WordPress Ticket Header Pair
    /// </summary>
    [Serializable]
    [Item("WordPressTicketHeaderPair")]
    [DataContract]
    public class WordPressTicketHeaderPair : HeaderIdPair<long>
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public WordPressTicketHeaderPair()
        {

        }
    }

    /// <summary>
    /// WordPress Ticket Header Pair History
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressTicketHeaderPairHistory : WordPressTicketHeaderPair, IHistoryBase
    {
        #region Property


        /// <summary>
        /// Original GUID
        /// </summary>
        [DataMember]
        public Guid OriginalId { get; set; }

        /// <summary>
        /// Operation type
        /// </summary>
        [DataMember]
        public AccessOperation Operation { get; set; }
        #endregion

        #region Equality Members

        /// <summary>
        /// History entries are equal when the header pair data matches through the base type and
        /// the original id and operation also match.
        /// </summary>
        public bool Equals(WordPressTicketHeaderPairHistory other)
        {
            // WordPressTicketHeaderPair declares no equality of its own, so base.Equals resolves
            // to whatever HeaderIdPair<long> inherits or defines.
            if (!base.Equals(other))
                return false;

            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        #endregion

        #region operator Members

        /// <summary>
        /// Because of the exact type check, a plain WordPressTicketHeaderPair never equals a
        /// history entry here, even when the header data is the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (obj is null)
                return false;
            if (obj.GetType() != this.GetType())
                return false;
            var objToCompare = (WordPressTicketHeaderPairHistory)obj;
            return Equals(objToCompare);
        }

        /// <summary>
        /// Follows the same pattern as the ticket operators: two nulls are equal, one null is
        /// unequal, and otherwise the typed Equals decides.
        /// </summary>
        public static bool operator ==(WordPressTicketHeaderPairHistory obj1, WordPressTicketHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTicketHeaderPairHistory obj1, WordPressTicketHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressTicketHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTicketHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Swapped so that Equals runs on the operand known to be a history entry.
        /// </summary>
        public static bool operator ==(object obj1, WordPressTicketHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressTicketHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Extends the base header pair hash with OriginalId and then Operation, using the same
        /// multiply-by-397 and XOR step. This matches the two fields that Equals adds.
        /// </summary>
        public override int GetHashCode()
        {
            var result = base.GetHashCode();
            result = (result * 397) ^ OriginalId.GetHashCode();
            result = (result * 397) ^ Operation.GetHashCode();
            return result;
        }

        #endregion
    }
}
