/*
 * Sync-state class built on the generic DefaultSyncEntityState with the type arguments Guid,
 * JalneLixCalendarHeader, String and Microsoft365EventHeader, plus a UserName. It adds value
 * equality on top of the base class. The typed Equals compares the inherited state and then
 * UserName. The object overload and all six operators lead into that comparison. GetHashCode
 * combines the same values, so instances can be used as dictionary or set keys.
 */
using System;

using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    [Serializable]
    [Item("Microsoft365CalendarSyncEntityState")]
    public class Microsoft365CalendarSyncEntityState : DefaultSyncEntityState<Guid, JalneLixCalendarHeader, String, Microsoft365EventHeader>
    {
        #region Fields...

        [Field("JalneLixHeaderUId")]
        private String m_jalneLixHeaderUId;

        [Field("ExternalHeaderUId")]
        private String m_externalHeaderUId;

        #endregion

        #region Properties...

        /// <summary>
        /// UserName is the only value this class adds to equality and hashing; the state service
        /// matches it against the account's email address.
        /// </summary>
        [Field("UserName")]
        public String UserName { get; set; }

        #endregion

        #region Methods...

        public bool Equals(Microsoft365CalendarSyncEntityState other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return EquatableUtils.IsObjectEqual(this.UserName, other.UserName);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // Requiring the exact runtime type keeps Equals symmetric, so an instance of a
            // subclass never equals one of this class.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            Microsoft365CalendarSyncEntityState other = (Microsoft365CalendarSyncEntityState)obj;
            return Equals(other);
        }

        public static bool operator ==(Microsoft365CalendarSyncEntityState obj1, Microsoft365CalendarSyncEntityState obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Both-null was already caught by ReferenceEquals above, so here exactly one side is
            // null and the result is false.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Microsoft365CalendarSyncEntityState obj1, Microsoft365CalendarSyncEntityState obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Microsoft365CalendarSyncEntityState obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (((object)obj1 == null) || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Microsoft365CalendarSyncEntityState obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirror of the overload above; with obj1 typed as object, obj2.Equals(obj1) binds to
        /// Equals(object) and needs the same runtime type.
        /// </summary>
        public static bool operator ==(object obj1, Microsoft365CalendarSyncEntityState obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (((object)obj1 == null) || ((object)obj2) == null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Microsoft365CalendarSyncEntityState obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Starts from the base hash and folds in UserName, the same values Equals compares.
            Int32 hash = base.GetHashCode();
            hash = EquatableUtils.GetObjectHashCode(this.UserName, hash);
            return hash;
        }

        #endregion
    }
}
