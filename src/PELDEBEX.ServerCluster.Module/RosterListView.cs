/*
 * Serves as the list row for a roster, holding a name, a priority and the Guids of the users it is
 * shared to. It is filled either empty or from a Roster. Equality and hashing cover the inherited
 * Id, Name and Priority but not the shared-user list. The == and != operators for every pairing
 * with object end in the Equals methods, so operator comparison and Equals agree. ToString returns
 * the name for display.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public class RosterListView : EntityListView, IEquatable<RosterListView>
    {
        #region Members

        /// <summary>
        /// Name
        /// </summary>
        private string m_name;

        /// <summary>
        /// Priority
        /// </summary>
        private int m_priority;

        /// <summary>
        /// SharedToUsers
        /// </summary>
        private IList<Guid> m_sharedToUsers;

        #endregion

        #region Public Constructors

        public RosterListView() : base()
        {
            // Starting with an empty list means readers of SharedToUsers on a new row need not
            // test it for null.
            m_sharedToUsers = new List<Guid>();
        }

        /// <summary>
        /// Only Name and the shared-user list are copied from the roster, so Priority keeps its
        /// default of 0. The roster must not be null, since its members are read here.
        /// </summary>
        public RosterListView(Roster roster) : base(roster)
        {
            m_name              = roster.Name;
            // The list is assigned as returned by the roster's property, not rebuilt into a new
            // list.
            m_sharedToUsers     = roster.SharedToUsers;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public string Name
        {
            get
            {
                return m_name;
            }

            set
            {
                SetValue(ref m_name, value, nameof(this.Name));
            }
        }

        [DataMember]
        public int Priority
        {
            get
            {
                return m_priority;
            }
            set
            {
                SetValue(ref m_priority, value, nameof(this.Priority));
            }
        }

        [DataMember]
        public IList<Guid> SharedToUsers
        {
            get
            {
                return this.m_sharedToUsers;
            }
            set
            {
                SetValue(ref this.m_sharedToUsers, value, nameof(this.SharedToUsers));
            }
        }

        #endregion

        #region Public Methods

        public override string ToString()
        {
            return this.Name;
        }

        #region Equality

        public bool Equals(RosterListView other)
        {
            if (ReferenceEquals(other, this))
                return true;

            // A null typed as RosterListView selects the typed operator == below. That operator
            // settles nulls through ReferenceEquals and object casts before any call to Equals, so
            // no loop arises.
            if (other == (RosterListView)null)
                return false;

            // SharedToUsers is left out, so two rows that differ only in shared users compare
            // equal.
            return Id == other.Id && Name == other.Name && Priority == other.Priority;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // Requires an exact runtime-type match, so an instance of a derived class never equals
            // a plain RosterListView here, even with the same Id, Name and Priority.
            if (obj.GetType() != this.GetType())
                return false;

            var other = (RosterListView)obj;

            return Equals(other);
        }

        #region Type Equals

        public static bool operator ==(RosterListView obj1, RosterListView obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            // Casting to object makes these null tests plain reference comparisons instead of
            // calls back into this operator.
            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(RosterListView obj1, RosterListView obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

        #region Object Equals

        public static bool operator ==(RosterListView obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            // obj2 is typed object here, so this calls Equals(object), which returns false for
            // anything whose runtime type differs.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(RosterListView obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, RosterListView obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || (object)obj2 == null)
                return false;

            // The operands are swapped so that the RosterListView side performs the comparison.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, RosterListView obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

        #endregion

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes the same three fields that Equals compares, so equal rows give equal
                // hashes. unchecked lets the multiplications wrap on overflow instead of throwing.
                int hashCode = this.Id.GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(this.Name);
                // An int hashes to itself, so with Priority 2 this step is (previous hash * 397)
                // XOR 2.
                hashCode = (hashCode * 397) ^ this.Priority.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }
}
