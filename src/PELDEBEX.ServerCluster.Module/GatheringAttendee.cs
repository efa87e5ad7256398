/*
 * Describes one attendee row of a gathering. The row is either a contact, named by a title and
 * name parts, or another entity, named by its company. It also holds the RSVP flag, invited,
 * confirmed and attended head counts for adults and children, pledged and paid amounts with a
 * check number, and the id of its gathering. FullName builds a display name from the stored parts
 * each time it is read. Equals and GetHashCode cover every stored field after the base entity, but
 * not FullName. Unlike Gathering, these setters assign fields directly without SetValue.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    [Item("GatheringAttendee")]
    public class GatheringAttendee : EntityBase, IEquatable<GatheringAttendee>
    {
        private string m_title;
        private string m_firstName;
        private string m_middleName;
        private string m_lastName;
        private string m_companyName;
        /// <summary>
        /// Decides how FullName is built: Contact joins the name parts, and any other value uses
        /// CompanyName.
        /// </summary>
        private EntityType m_entityType;
        /// <summary>
        /// EntityId is stored as given; this class does not check it against EntityType.
        /// </summary>
        private Guid m_entityId;
        private bool m_rsvpReceived;
        /// <summary>
        /// The six head counts are independent ints. No setter requires confirmed or attended to
        /// stay within invited, or any count to be non-negative.
        /// </summary>
        private int m_adultsInvited;
        private int m_adultsConfirmed;
        private int m_adultsAttended;
        private int m_childrenInvited;
        private int m_childrenConfirmed;
        private int m_childrenAttended;
        /// <summary>
        /// Amounts are decimal, so equality compares them numerically: 10.0m and 10.00m are equal.
        /// </summary>
        private decimal m_pledgedAmount;
        private decimal m_paidAmount;
        private string m_checkNumber;
        private Guid m_gatheringId;

        /// <summary>
        /// Computed on each read and never stored, so changing any name part or EntityType changes
        /// it at once. For a contact with Title "Dr", FirstName null, MiddleName " " and LastName
        /// "Lee", the result is "Dr Lee".
        /// </summary>
        [DataMember]
        public string FullName
        {
            get
            {
                // Any EntityType other than Contact returns CompanyName unchanged, which may be
                // null or blank.
                if (EntityType == EntityType.Contact)
                {
                    StringBuilder builder = new StringBuilder();
                    // Null, empty or whitespace-only parts are skipped. Non-blank parts are
                    // appended untrimmed, so " Ann" keeps its leading space.
                    if (!string.IsNullOrWhiteSpace(Title))
                    {
                        builder.Append(Title);
                    }
                    if (!string.IsNullOrWhiteSpace(FirstName))
                    {
                        // A space is added only when something is already in the builder. The
                        // result never starts with a separator, and a skipped part adds no extra
                        // one.
                        if (builder.Length > 0)
                        {
                            builder.Append(' ');
                        }
                        builder.Append(FirstName);
                    }
                    if (!string.IsNullOrWhiteSpace(MiddleName))
                    {
                        if (builder.Length > 0)
                        {
                            builder.Append(' ');
                        }
                        builder.Append(MiddleName);
                    }
                    if (!string.IsNullOrWhiteSpace(LastName))
                    {
                        if (builder.Length > 0)
                        {
                            builder.Append(' ');
                        }
                        builder.Append(LastName);
                    }
                    // When every part is blank, this returns an empty string rather than null.
                    return builder.ToString();
                }
                return CompanyName;
            }
        }

        [Field("Title")]
        [DataMember]
        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        [Field("FirstName")]
        [DataMember]
        public string FirstName
        {
            get { return m_firstName; }
            set { m_firstName = value; }
        }

        [Field("MiddleName")]
        [DataMember]
        public string MiddleName
        {
            get { return m_middleName; }
            set { m_middleName = value; }
        }

        [Field("LastName")]
        [DataMember]
        public string LastName
        {
            get { return m_lastName; }
            set { m_lastName = value; }
        }

        [Field("CompanyName")]
        [DataMember]
        public string CompanyName
        {
            get { return m_companyName; }
            set { m_companyName = value; }
        }

        [Field("EntityType", Type = typeof(EntityType))]
        [DataMember]
        public EntityType EntityType
        {
            get { return m_entityType; }
            set { m_entityType = value; }
        }

        [Field("EntityId")]
        [DataMember]
        public Guid EntityId
        {
            get { return m_entityId; }
            set { m_entityId = value; }
        }

        [Field("RSVPReceived")]
        [DataMember]
        public bool RSVPReceived
        {
            get { return m_rsvpReceived; }
            set { m_rsvpReceived = value; }
        }

        [Field("AdultsInvited")]
        [DataMember]
        public int AdultsInvited
        {
            get { return m_adultsInvited; }
            set { m_adultsInvited = value; }
        }

        [Field("AdultsConfirmed")]
        [DataMember]
        public int AdultsConfirmed
        {
            get { return m_adultsConfirmed; }
            set { m_adultsConfirmed = value; }
        }

        [Field("AdultsAttended")]
        [DataMember]
        public int AdultsAttended
        {
            get { return m_adultsAttended; }
            set { m_adultsAttended = value; }
        }

        [Field("ChildrenInvited")]
        [DataMember]
        public int ChildrenInvited
        {
            get { return m_childrenInvited; }
            set { m_childrenInvited = value; }
        }

        [Field("ChildrenConfirmed")]
        [DataMember]
        public int ChildrenConfirmed
        {
            get { return m_childrenConfirmed; }
            set { m_childrenConfirmed = value; }
        }

        [Field("ChildrenAttended")]
        [DataMember]
        public int ChildrenAttended
        {
            get { return m_childrenAttended; }
            set { m_childrenAttended = value; }
        }

        [Field("PledgedAmount")]
        [DataMember]
        public decimal PledgedAmount
        {
            get { return m_pledgedAmount; }
            set { m_pledgedAmount = value; }
        }

        [Field("PaidAmount")]
        [DataMember]
        public decimal PaidAmount
        {
            // PaidAmount is set independently of PledgedAmount; nothing here limits one by the
            // other.
            get { return m_paidAmount; }
            set { m_paidAmount = value; }
        }

        [Field("CheckNumber")]
        [DataMember]
        public string CheckNumber
        {
            get { return m_checkNumber; }
            set { m_checkNumber = value; }
        }

        /// <summary>
        /// The owning gathering is referenced only by this id. It is compared and hashed like any
        /// other field.
        /// </summary>
        [Field("GatheringId")]
        [DataMember]
        public Guid GatheringId
        {
            get { return m_gatheringId; }
            set { m_gatheringId = value; }
        }

        /// <summary>
        /// Compares the base entity part, then every stored field in declaration order. Strings use
        /// ordinal, case-sensitive == and treat two nulls as equal. FullName is left out because it
        /// follows from the compared fields.
        /// </summary>
        public bool Equals(GatheringAttendee other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return Title == other.Title && FirstName == other.FirstName &&
                   MiddleName == other.MiddleName && LastName == other.LastName &&
                   CompanyName == other.CompanyName && EntityType == other.EntityType &&
                   EntityId == other.EntityId && RSVPReceived == other.RSVPReceived &&
                   AdultsInvited == other.AdultsInvited && AdultsConfirmed == other.AdultsConfirmed &&
                   AdultsAttended == other.AdultsAttended && ChildrenInvited == other.ChildrenInvited &&
                   ChildrenConfirmed == other.ChildrenConfirmed && ChildrenAttended == other.ChildrenAttended &&
                   PledgedAmount == other.PledgedAmount && PaidAmount == other.PaidAmount &&
                   CheckNumber == other.CheckNumber && GatheringId == other.GatheringId;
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
            // An exact type match is required, so a GatheringAttendeeHistory never equals a plain
            // GatheringAttendee here, even with identical fields.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            GatheringAttendee other = obj as GatheringAttendee;
            return Equals(other);
        }

        public static bool operator ==(GatheringAttendee obj1, GatheringAttendee obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // ReferenceEquals avoids calling this overloaded == again. When exactly one side is
            // null, the result is false without calling Equals.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(GatheringAttendee obj1, GatheringAttendee obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(GatheringAttendee obj1, object obj2)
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

        public static bool operator !=(GatheringAttendee obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, GatheringAttendee obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // The attendee operand always runs the comparison, so its exact-type check applies
            // whichever side it is on.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, GatheringAttendee obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Folds each field that Equals compares into the base hash, multiplying by 397 and
        /// XOR-ing. unchecked lets overflow wrap. Decimal and Guid fields use their own
        /// GetHashCode; strings use GetObjectHashCode.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ Title.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ FirstName.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ MiddleName.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ LastName.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ CompanyName.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ EntityType.GetHashCode();
                hashCode = (hashCode * 397) ^ EntityId.GetHashCode();
                hashCode = (hashCode * 397) ^ RSVPReceived.GetHashCode();
                hashCode = (hashCode * 397) ^ AdultsInvited.GetHashCode();
                hashCode = (hashCode * 397) ^ AdultsConfirmed.GetHashCode();
                hashCode = (hashCode * 397) ^ AdultsAttended.GetHashCode();
                hashCode = (hashCode * 397) ^ ChildrenInvited.GetHashCode();
                hashCode = (hashCode * 397) ^ ChildrenConfirmed.GetHashCode();
                hashCode = (hashCode * 397) ^ ChildrenAttended.GetHashCode();
                hashCode = (hashCode * 397) ^ PledgedAmount.GetHashCode();
                hashCode = (hashCode * 397) ^ PaidAmount.GetHashCode();
                hashCode = (hashCode * 397) ^ CheckNumber.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ GatheringId.GetHashCode();
                return hashCode;
            }
        }
    }
}
