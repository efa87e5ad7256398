/*
 * Holds one gathering record: its name, date, venue and description, a list of attendee records,
 * the ids of users it is shared with, an index status and an optional roster reference. An
 * instance is built either empty or from a GatheringListView. In the second case attendees start
 * empty and only the roster id is carried over. Value equality checks the base entity first and
 * then every field of this class, and GetHashCode folds in the same fields. All the ==, !=
 * overloads lead to these Equals methods.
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
    [Item("Gathering")]
    public class Gathering : EntityBase, IEquatable<Gathering>, IBinaryObjectCount, IIndex, ISharedToUsers
    {
        private string m_name;
        private DateTime m_date;
        private string m_venue;
        private string m_description;
        private IList<GatheringAttendee> m_attendees;
        private IList<Guid> m_sharedToUsers;
        private IndexStatus m_indexStatus;
        
        [Field("Name")]
        [DataMember]
        public string Name
        {
            get { return m_name; }
            // Name, Date, Venue and Description write through SetValue with their own property
            // name, while Attendees, SharedToUsers and IndexStatus below assign their fields
            // directly.
            set { SetValue(ref m_name, value, "Name"); }
        }

        [Field("Date")]
        [DataMember]
        public DateTime Date
        {
            get { return m_date; }
            set { SetValue(ref m_date, value, "Date"); }
        }

        [Field("Venue")]
        [DataMember]
        public string Venue
        {
            get { return m_venue; }
            set { SetValue(ref m_venue, value, "Venue"); }
        }

        [Field("Description")]
        [DataMember]
        public string Description
        {
            get { return m_description; }
            set { SetValue(ref m_description, value, "Description"); }
        }

        [DataMember]
        public IList<GatheringAttendee> Attendees
        {
            get { return m_attendees; }
            set { m_attendees = value; }
        }

        [DataMember]
        public IList<Guid> SharedToUsers
        {
            get { return m_sharedToUsers; }
            set { m_sharedToUsers = value; }
        }

        [DataMember]
        public IndexStatus IndexStatus
        {
            get { return m_indexStatus; }
            set { m_indexStatus = value; }
        }

        [DataMember]
        public int Count
        {
            // A null Attendees list counts as zero instead of throwing. Otherwise this is the
            // number of attendee records held: three records give 3, however many adults or
            // children each record lists.
            get { return Attendees?.Count ?? 0; }
        }

        [DataMember]
        public RosterListView Roster { get; set; }

        /// <summary>
        /// Both lists start empty, so items can be added to Attendees and SharedToUsers straight
        /// away.
        /// </summary>
        public Gathering()
        {
            Attendees = new List<GatheringAttendee>();
            SharedToUsers = new List<Guid>();
        }

        public Gathering(GatheringListView gatheringListView)
            : base(gatheringListView)
        {
            // Attendees are not taken from the list view; they start empty here.
            Attendees = new List<GatheringAttendee>();
            // This holds whatever list the list view's getter returns, so it is null when that is
            // null.
            SharedToUsers = gatheringListView.SharedToUsers;
            Name = gatheringListView.Name;
            Date = gatheringListView.Date;
            Venue = gatheringListView.Venue;
            Description = gatheringListView.Description;
            // Only the roster id is known at this point, so the RosterListView gets just its Id.
            // Without a RosterId, Roster stays null.
            if (gatheringListView.RosterId.HasValue)
            {
                Roster = new RosterListView
                {
                    Id = gatheringListView.RosterId.Value
                };
            }
        }

        /// <summary>
        /// Compares the base entity part first, then each field of this class. The lists go through
        /// IsListEqual and the roster through IsObjectEqual. The string fields use ==, which is
        /// ordinal and case-sensitive, so "Hall" and "hall" differ.
        /// </summary>
        public bool Equals(Gathering other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return Name == other.Name && Date == other.Date && Venue == other.Venue &&
                   Description == other.Description && Attendees.IsListEqual(other.Attendees) &&
                   SharedToUsers.IsListEqual(other.SharedToUsers) && IndexStatus == other.IndexStatus &&
                   Roster.IsObjectEqual(other.Roster);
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
            // An exact type match is required, so a Gathering and a GatheringHistory holding the
            // same fields are never equal through this method.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            Gathering other = obj as Gathering;
            return Equals(other);
        }

        public static bool operator ==(Gathering obj1, Gathering obj2)
        {
            // ReferenceEquals is used here because writing == would call this same operator again.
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

        public static bool operator !=(Gathering obj1, Gathering obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The mixed overloads let a Gathering be compared with any object through Equals(object).
        /// A non-null operand that is not exactly this type gives false at the type check.
        /// </summary>
        public static bool operator ==(Gathering obj1, object obj2)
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

        public static bool operator !=(Gathering obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Gathering obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // The Gathering operand drives the comparison, whichever side of == it is on.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Gathering obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Starts from the base hash, then for each field multiplies by 397 and XORs in that
        /// field's hash. unchecked lets the multiplication wrap instead of throwing. For example, a
        /// running hash of 1 and a field hash of 5 give (1 * 397) ^ 5 = 392.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ Name.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ Date.GetHashCode();
                hashCode = (hashCode * 397) ^ Venue.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ Description.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ Attendees.GetListHashCode();
                hashCode = (hashCode * 397) ^ SharedToUsers.GetListHashCode();
                hashCode = (hashCode * 397) ^ IndexStatus.GetHashCode();
                hashCode = (hashCode * 397) ^ Roster.GetObjectHashCode();
                return hashCode;
            }
        }
    }
}
