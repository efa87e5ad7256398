using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Common;
using System.Diagnostics;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Class Item used for the synchronization process. List of items that should be excluded
    /// because they cannot be synchronized (e.g.: too large, don't comply with the
    /// destination interface, etc).
    /// </summary>
    [Serializable]
    [Object.Item("ClipadContactSyncClipadExclusion", true, new string[] { })]
    public class ClipadContactSyncClipadExclusion : ClipadSyncExclusion, IObjectBase<Guid>
    {
        // The id starts as Guid.Empty. It is the primary and identity column, so the store is
        // expected to fill it when the row is inserted.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Guid _Id = Guid.Empty;
        [Object.Field("Id", IsPrimary = true, IsIdentity = true)]
        public Guid Id { get { return _Id; } set { _Id = value; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Guid _UserId = Guid.Empty;
        [Object.Field("UserId")]
        public Guid UserId { get { return _UserId; } set { _UserId = value; } }


        /// <summary>
        /// Version of this record
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] int _Version;
        // Version and Timestamp are virtual, so derived classes can override them.
        [Object.Field("Version")]
        public virtual int Version { get { return _Version; } set { _Version = value; } }

        /// <summary>
        /// Timestamp of this record
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] DateTime _Timestamp;
        [Object.Field("Timestamp")]
        public virtual DateTime Timestamp { get { return _Timestamp; } set { _Timestamp = value; } }
        /// <summary>
        /// Column Name of IsRemoved
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] bool _IsRemoved;
        // IsRemoved marks an exclusion as lifted without deleting the row, which keeps its id,
        // version and timestamp.
        [Object.Field("IsRemoved")]
        public virtual bool IsRemoved { get { return _IsRemoved; } set { _IsRemoved = value; } }
    }
}
