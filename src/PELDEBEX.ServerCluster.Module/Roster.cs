/*
 * Holds a named roster: a list of member entries, a list of user ids it is shared with, and an
 * index status, all serialized through data contracts. Both constructors start Members as an empty
 * list. The list-view constructor also takes the name and the share list from the view. Equality
 * compares the inherited state plus all four fields, and GetHashCode mixes the same four.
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
    [Item("Roster", false)]
    public partial class Roster : EntityBase, IEquatable<Roster>, IBinaryObjectCount, IIndex, ISharedToUsers
    {
        private string m_name;
        private IList<RosterMember> m_members;
        private IList<Guid> m_sharedToUsers;
        private IndexStatus m_indexStatus;

        public Roster()
        {
            // Starting with empty lists keeps Count at 0 and gives the list helpers a list rather
            // than null.
            Members = new List<RosterMember>();
            SharedToUsers = new List<Guid>();
        }

        /// <summary>
        /// Beyond what the base constructor takes, only the name and the shared-user ids are read
        /// from the view. Members starts empty.
        /// </summary>
        public Roster(RosterListView rosterListView) : base(rosterListView)
        {
            Members = new List<RosterMember>();
            SharedToUsers = rosterListView.SharedToUsers;
            Name = rosterListView.Name;
        }

        [DataMember]
        [Field("Name")]
        public string Name
        {
            get { return m_name; }
            // Only Name goes through SetValue; the other properties write their fields directly.
            set { SetValue(ref m_name, value); }
        }

        [DataMember]
        public IList<RosterMember> Members
        {
            get { return m_members; }
            set { m_members = value; }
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
        public int Count { get { return Members?.Count ?? 0; } }

        public bool Equals(Roster other)
        {
            // After the inherited check, the fields are tested in order with &&, so the list
            // comparisons run only once Name matches.
            if (!base.Equals(other)) return false;

            return Name == other.Name
                   && EquatableUtils.IsListEqual(Members, other.Members)
                   && EquatableUtils.IsListEqual(SharedToUsers, other.SharedToUsers)
                   && IndexStatus == other.IndexStatus;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            if (obj.GetType() != GetType()) return false;

            var o = (Roster)obj;
            return Equals(o);
        }

        public static bool operator ==(Roster obj1, Roster obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // Casting to object keeps these null checks off the operator overloads.
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Roster obj1, Roster obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Roster obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Roster obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Roster obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            // Calls obj2's Equals(object), whose exact-type check makes a Roster compared with a
            // RosterHistory come out false.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Roster obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                // Each field is folded in as hash*397 ^ fieldHash, and overflow wraps inside
                // unchecked. Any field added to Equals belongs here too, so that equal rosters
                // hash alike.
                hashCode = hashCode * 397 ^ EquatableUtils.GetObjectHashCode(Name);
                hashCode = hashCode * 397 ^ EquatableUtils.GetListHashCode(Members);
                hashCode = hashCode * 397 ^ EquatableUtils.GetListHashCode(SharedToUsers);
                hashCode = hashCode * 397 ^ IndexStatus.GetHashCode();
                return hashCode;
            }
        }
    }
}
