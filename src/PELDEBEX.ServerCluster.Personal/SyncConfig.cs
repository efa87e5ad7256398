using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// Describes the sync mode and categoryIds to be included in sync operation.
    /// </summary>
    public class SyncConfig : NewSyncConfig
    {
        /// <summary>
        /// Gets or sets the sync mode.
        /// </summary>
        public SyncMode SyncMode { get; set; }

        /// <summary>
        /// Gets or sets the categories that will be synced.
        /// </summary>
        public List<Guid> CategoryIds { get; set; }

        /// <summary>
        /// For sales contacts, gets or sets the default category Id when working
        /// in app.
        /// </summary>
        public Guid DefaultCategoryId { get; set; }
    }
}
