/*
 * Data holder that adds an id, a user id, a version number, a timestamp and a removed flag to the
 * ObjectSyncExclusion base. Each value is exposed through a property whose Field attribute gives
 * its mapped name. It has no logic of its own, and every value keeps its default until assigned.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    [Item("ProjectSyncExclusion", true, new string[] { })]
    public class ProjectSyncExclusion : PELDEBEX.ServerCluster.Common.ObjectSyncExclusion, IObjectBase, IObjectBase<Guid>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid m_id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid m_userId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 m_version;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime m_timestamp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean m_isRemoved;
        // Id is flagged both primary and identity in its Field attribute; no other property here
        // is marked either way.
        [Field("Id", IsPrimary = true, IsIdentity = true)]
        public Guid Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_id;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_id = value;
        }

        [Field("UserId")]
        public Guid UserId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_userId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_userId = value;
        }

        // Version, Timestamp and IsRemoved are virtual, so a derived class can replace how they
        // are stored or read; Id and UserId cannot be overridden.
        [Field("Version")]
        public virtual Int32 Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_version;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_version = value;
        }

        [Field("Timestamp")]
        public virtual DateTime Timestamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_timestamp;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_timestamp = value;
        }

        [Field("IsRemoved")]
        public virtual Boolean IsRemoved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_isRemoved;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_isRemoved = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectSyncExclusion()
        {
        }
    }
}
