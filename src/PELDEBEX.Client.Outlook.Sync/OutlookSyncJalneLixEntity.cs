/*
 * Gives a read-only view of a wrapped entity, passing Id, Timestamp, Version and IsRemoved through
 * from it.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncJalneLixEntity<TJalneLixEntity> : IObjectBase, IObjectBase<Guid>
        where TJalneLixEntity : IObjectBase
    {
        private TJalneLixEntity entity;
        public TJalneLixEntity Entity { get => entity; set => entity = value; }
        /// <summary>
        /// Every setter throws ApplicationException, and each getter needs Entity to be assigned
        /// first.
        /// </summary>
        public Guid Id { get => Entity.Id; set => throw new ApplicationException(); }
        public DateTime Timestamp { get => Entity.Timestamp; set => throw new ApplicationException(); }
        public int Version { get => Entity.Version; set => throw new ApplicationException(); }
        public bool IsRemoved { get => Entity.IsRemoved; set => throw new ApplicationException(); }
    }
}
