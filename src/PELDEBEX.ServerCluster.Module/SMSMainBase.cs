/*
 * Defines the SMS conversation record, its history variant, two index types and a message wrapper
 * for list views. SMSMain holds the conversation fields, lists of IDs and EntityView lists for
 * linked contacts, companies and projects, and exposes the views as one merged sequence. Equality
 * compares values: Equals(object) requires the exact runtime type and then compares every field.
 * The operators route to Equals after their reference and null checks, and GetHashCode folds in
 * the same fields. SMSMainHistory adds the copied record's ID and the operation, chaining onto the
 * SMSMain comparison and hash.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    [Item]
    public class SMSMain : EntityBase, IEquatable<SMSMain>, IIndex, IRelatedEntities, ISharedToUsers
    {
        /// <summary>
        /// Every list starts empty rather than null, so RelatedEntities can enumerate a fresh
        /// instance. Assigning null later through a setter makes its foreach throw once it reaches
        /// that list.
        /// </summary>
        public SMSMain()
        {
            Contacts = new List<EntityView>();
            Companies = new List<EntityView>();
            Projects = new List<EntityView>();
            ContactIds = new List<Guid>();
            CompanyIds = new List<Guid>();
            SharedToUsers = new List<Guid>();
        }

        [DataMember]
        [Field("SMSNumber")]
        public string SMSNumber { get; set; }

        /// <summary>
        /// Unlike the auto-properties around it, CustomerName keeps a backing field so that its
        /// setter goes through SetValue instead of a plain assignment.
        /// </summary>
        private string m_customerName;
        [DataMember]
        [Field("CustomerName")]
        public string CustomerName
        {
            get => m_customerName;
            set => SetValue(ref m_customerName, value);
        }

        [DataMember]
        [Field("CustomerNumber")]
        public string CustomerNumber { get; set; }

        [DataMember]
        [Field("IsKnown")]
        public bool IsKnown { get; set; }

        [DataMember]
        [Field("IsRead")]
        public bool IsRead { get; set; }

        [DataMember]
        [Field("LastMessageTime")]
        public DateTime LastMessageTime { get; set; }

        [DataMember]
        [Field("LastMessageSummary")]
        public string LastMessageSummary { get; set; }

        [DataMember]
        public IndexStatus IndexStatus { get; set; }

        [DataMember]
        public IList<Guid> SharedToUsers { get; set; }

        [DataMember]
        public IList<Guid> ContactIds { get; set; }

        [DataMember]
        public IList<Guid> CompanyIds { get; set; }

        [DataMember]
        public IList<EntityView> Contacts { get; set; }

        [DataMember]
        public IList<EntityView> Companies { get; set; }

        [DataMember]
        public IList<EntityView> Projects { get; set; }

        [Field("Status")]
        private string m_status;

        /// <summary>
        /// Yields all Contacts, then all Companies, then all Projects, and does so lazily: each
        /// enumeration reads the lists as they are at that moment. ContactIds and CompanyIds are
        /// not part of this sequence. Example: 2 contacts, 0 companies and 1 project give 3 items
        /// in that order.
        /// </summary>
        public IEnumerable<EntityView> RelatedEntities
        {
            get
            {
                foreach (var item in Contacts)
                {
                    yield return item;
                }

                foreach (var item in Companies)
                {
                    yield return item;
                }

                foreach (var item in Projects)
                {
                    yield return item;
                }
            }
        }

        [DataMember]
        public MainSMSStatus Status { get; set; }

        /// <summary>
        /// Compares the base entity first and then every SMSMain field, with the list fields going
        /// through EquatableUtils.IsListEqual and the scalars using ==. This overload is
        /// non-virtual, so a call whose argument is statically an SMSMain compares only these
        /// fields, even when the argument is an SMSMainHistory.
        /// </summary>
        public bool Equals(SMSMain other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return EquatableUtils.IsListEqual(SharedToUsers, other.SharedToUsers) &&
                   IndexStatus == other.IndexStatus &&
                   SMSNumber == other.SMSNumber &&
                   CustomerName == other.CustomerName &&
                   CustomerNumber == other.CustomerNumber &&
                   IsKnown == other.IsKnown &&
                   IsRead == other.IsRead &&
                   LastMessageTime == other.LastMessageTime &&
                   LastMessageSummary == other.LastMessageSummary &&
                   Status == other.Status &&
                   EquatableUtils.IsListEqual(Contacts, other.Contacts) &&
                   EquatableUtils.IsListEqual(Companies, other.Companies) &&
                   EquatableUtils.IsListEqual(Projects, other.Projects) &&
                   EquatableUtils.IsListEqual(ContactIds, other.ContactIds) &&
                   EquatableUtils.IsListEqual(CompanyIds, other.CompanyIds);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            // The exact runtime types must match, so an SMSMain and an SMSMainHistory with
            // identical shared fields are unequal through this path.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((SMSMain)obj);
        }
        /// <summary>
        /// Two nulls, or the same instance, count as equal. Exactly one null counts as unequal. In
        /// every other case the typed Equals decides.
        /// </summary>
        public static bool operator ==(SMSMain obj1, SMSMain obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSMain obj1, SMSMain obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// This overload handles an object-typed right operand. After the reference and null checks
        /// it lands in Equals(object), so the exact-type rule applies.
        /// </summary>
        public static bool operator ==(SMSMain obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSMain obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirrors the previous operator with the operands swapped. It calls Equals on the SMSMain
        /// side, so the result does not depend on the other object's own Equals.
        /// </summary>
        public static bool operator ==(object obj1, SMSMain obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, SMSMain obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Each step multiplies the running value by 397 and XORs in one field, so the order of the
        /// fields changes the result. Example: if the base hash is 1 and the SharedToUsers hash is
        /// 0, the first step yields 1*397 ^ 0 = 397. Every field that Equals compares is included
        /// here as well.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = base.GetHashCode();
            hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(SharedToUsers);
            hashCode = (hashCode * 397) ^ IndexStatus.GetHashCode();
            hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(SMSNumber);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(CustomerName);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(CustomerNumber);
            hashCode = (hashCode * 397) ^ IsKnown.GetHashCode();
            hashCode = (hashCode * 397) ^ IsRead.GetHashCode();
            hashCode = (hashCode * 397) ^ LastMessageTime.GetHashCode();
            hashCode = (hashCode * 397) ^ Status.GetHashCode();
            hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(LastMessageSummary);
            hashCode = (hashCode*397) ^ EquatableUtils.GetListHashCode(Contacts);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(Companies);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(Projects);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(ContactIds);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(CompanyIds);

            return hashCode;
        }
    }

    /// <summary>
    /// A history row reuses every SMSMain field and adds the ID of the record it copies plus the
    /// operation it records.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SMSMainHistory : SMSMain, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(SMSMainHistory other)
        {
            // Here base.Equals binds to the typed SMSMain overload, so all conversation fields are
            // compared before OriginalId and Operation.
            if (!base.Equals(other))
            {
                return false;
            }

            return OriginalId == other.OriginalId &&
                   Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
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
            return Equals((SMSMainHistory)obj);
        }
        public static bool operator ==(SMSMainHistory obj1, SMSMainHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSMainHistory obj1, SMSMainHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(SMSMainHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSMainHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, SMSMainHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, SMSMainHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Continues the SMSMain hash with OriginalId and then Operation, using the same
        /// multiply-by-397 and XOR step.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = base.GetHashCode();
            hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
            hashCode = (hashCode * 397) ^ Operation.GetHashCode();

            return hashCode;
        }
    }

    /// <summary>
    /// Both index types declare no members of their own, so all of their behaviour comes from
    /// Index.
    /// </summary>
    public class SMSMainIndex : Index
    {
    }

    public class SMSMainIndexHistory : Index
    {
    }

    [Serializable]
    [DataContract]
    public class SMSMainMessage : BaseMessage<SMSMainListView>
    {
        /// <summary>
        /// The parameterless constructor sets nothing itself. The other constructor passes the list
        /// view and message type straight to BaseMessage.
        /// </summary>
        public SMSMainMessage()
        {
        }

        public SMSMainMessage(SMSMainListView smsMainListView, EntityMessageType messageType)
            : base(smsMainListView, messageType)
        {
        }
    }
}
