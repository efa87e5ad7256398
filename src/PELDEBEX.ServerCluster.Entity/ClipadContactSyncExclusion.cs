using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Row for a contact the user keeps out of syncing; UserId names the owner, and Version,
    /// Timestamp and IsRemoved track each change.
    /// </summary>
    [Serializable]
    [Item("ClipadContactSyncExclusion", true, new string[] { })]
    public class ClipadContactSyncExclusion : ObjectSyncExclusion, IObjectBase<Guid>
    {
        // Backing fields are hidden from the debugger, so inspect the properties instead.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid id;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid userId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int version;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private DateTime timestamp;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool isRemoved;

        /// <summary>
        /// The Id of the object
        /// </summary>
        [Field("Id", IsPrimary = true, IsIdentity = true)]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        // Has no default, so a new row holds Guid.Empty until an owner is assigned.
        [Field("UserId")]
        public Guid UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// Gets or sets a value representing the version of the Clipad.
        /// </summary>
        [Field("Version")]
        public virtual int Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Gets or sets Timestamp (on which the update happened)
        /// </summary>
        [Field("Timestamp")]
        public virtual DateTime Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        /// <summary>
        /// Gets or sets whether the item has been deleted.
        /// </summary>
        [Field("IsRemoved")]
        public virtual bool IsRemoved
        {
            get { return isRemoved; }
            set { isRemoved = value; }
        }
    }
}
