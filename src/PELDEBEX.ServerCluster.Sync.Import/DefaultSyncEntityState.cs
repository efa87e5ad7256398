/*
 * Persistable base for the per-entity sync record that pairs a JalneLix header with an external
 * header, plus a holder for the per-direction header info of one sync pass. The state class keeps
 * stable, paired and synced flags, per-side last-sync values and stored header ids, timestamps and
 * removal flags as mapped fields. The live headers and previous-cycle state sit in unmapped
 * properties. Equals and GetHashCode use the same eleven values, which include the current headers
 * but not the stored m_ header fields.
 */
using System;
using System.Data;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    [Serializable]
    [Item]
    public abstract class DefaultSyncEntityState<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader> : 
        ObjectBase,
        IBaseSyncEntityState
        where TJalneLixHeader : Integration.IEntityHeaderBase<TJalneLixId>
        where TExternalHeader : Integration.IEntityHeaderBase<TExternalId>
    {
        /// <summary>
        /// Only this text field is mapped under the LastCircleEntityState column; the typed
        /// property of the same name below has no Field attribute.
        /// </summary>
        [Field("LastCircleEntityState")]
        protected string m_lastCircleEntityState;
        [Field("IsStable")]
        public bool IsStable { get; set; }
        [Field("IsPaired")]
        public bool IsPaired { get; set; }
        [Field("IsSynced")]
        public bool IsSynced { get; set; }

        [Field("JalneLixHeaderId")]
        protected Guid m_jalneLixHeaderId;
        /// <summary>
        /// DateTime2 keeps full DateTime precision and range, whereas SQL datetime rounds to about
        /// 3.33 ms and starts in 1753.
        /// </summary>
        [Field("JalneLixHeaderTimestamp", SqlDbType.DateTime2)]
        protected DateTime m_jalneLixHeaderTimestamp;
        [Field("JalneLixHeaderIsRemoved")]
        protected bool m_jalneLixHeaderIsRemoved;

        /// <summary>
        /// Stored as a string whatever TExternalId is, while the JalneLix side's id is held as a
        /// Guid.
        /// </summary>
        [Field("ExternalHeaderId")]
        protected string m_externalHeaderId;
        [Field("ExternalHeaderTimestamp", SqlDbType.DateTime2)]
        protected DateTime m_externalHeaderTimestamp;
        [Field("ExternalHeaderIsRemoved")]
        protected bool m_externalHeaderIsRemoved;
        /// <summary>
        /// Mapped per-side values that take part in hashing and equality, unlike the m_ header
        /// fields above.
        /// </summary>
        [Field("LastSyncJalneLixTimestamp", SqlDbType.DateTime2)]
        public DateTime LastSyncJalneLixTimestamp { get; set; }
        [Field("LastSyncJalneLixIsRemoved")]
        public bool LastSyncJalneLixIsRemoved { get; set; }
        [Field("LastSyncExternalTimestamp", SqlDbType.DateTime2)]
        public DateTime LastSyncExternalTimestamp { get; set; }
        [Field("LastSyncExternalIsRemoved")]
        public bool LastSyncExternalIsRemoved { get; set; }
        
        [Field("RealId")]
        public Guid RealId { get; set; }
        
        /// <summary>
        /// These three have no Field attribute, so they are not mapped, yet they still count for
        /// Equals and GetHashCode.
        /// </summary>
        public SyncEntityState LastCircleEntityState { get; set; }
        public TJalneLixHeader CurrentJalneLixHeader { get; set; }
        public TExternalHeader CurrentExternalHeader { get; set; }

        public override int GetHashCode()
        {
            // Each call receives the running result and returns the next one, so the hash depends
            // on every listed member in this order, starting from RealId.
            int result = RealId.GetObjectHashCode();

            result = LastCircleEntityState.GetObjectHashCode(result);
            result = IsStable.GetObjectHashCode(result);
            result = IsPaired.GetObjectHashCode(result);
            result = IsSynced.GetObjectHashCode(result);
            result = LastSyncJalneLixTimestamp.GetObjectHashCode(result);
            result = LastSyncJalneLixIsRemoved.GetObjectHashCode(result);
            result = LastSyncExternalTimestamp.GetObjectHashCode(result);
            result = LastSyncExternalIsRemoved.GetObjectHashCode(result);
            
            result = CurrentJalneLixHeader.GetObjectHashCode(result);
            result = CurrentExternalHeader.GetObjectHashCode(result);

            return result;
        }

        /// <summary>
        /// A reference match gives true and null gives false. Otherwise all eleven values hashed
        /// above must match by EqualTo, so equal states hash alike as long as EqualTo and
        /// GetObjectHashCode agree for each type.
        /// </summary>
        public bool Equals(DefaultSyncEntityState<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader> other)
        {
            if (ReferenceEquals(other, this)) return true;
            if (other == null) return false;

            return RealId.EqualTo(other.RealId) &&
                   LastCircleEntityState.EqualTo(other.LastCircleEntityState) &&
                   IsStable.EqualTo(other.IsStable) &&
                   IsPaired.EqualTo(other.IsPaired) &&
                   IsSynced.EqualTo(other.IsSynced) &&
                   LastSyncJalneLixTimestamp.EqualTo(other.LastSyncJalneLixTimestamp) && 
                   LastSyncJalneLixIsRemoved.EqualTo(other.LastSyncJalneLixIsRemoved) && 
                   LastSyncExternalTimestamp.EqualTo(other.LastSyncExternalTimestamp) &&
                   LastSyncExternalIsRemoved.EqualTo(other.LastSyncExternalIsRemoved) && 
                   CurrentJalneLixHeader.EqualTo(other.CurrentJalneLixHeader) &&
                   CurrentExternalHeader.EqualTo(other.CurrentExternalHeader);
        }
    }

    /// <summary>
    /// Carries one header-info value for each side plus an account-changed flag, and is generic so
    /// each integration supplies its own header-info types.
    /// </summary>
    [Serializable]
    public abstract class DefaultSyncInfo<TJalneLixSyncHeaderInfo, TExternalSyncHeaderInfo> : IBaseSyncInfo
    {
        public TJalneLixSyncHeaderInfo JalneLixSyncHeaderInfo { get; set; }
        public TExternalSyncHeaderInfo ExternalSyncHeaderInfo { get; set; }
        public bool IsAccountChanged { get; set; }
    }
}
