using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{

    /// <summary>
    /// Class JalneLixInvoiceFormSyncConfig.
    /// </summary>
    public class JalneLixInvoiceFormSyncConfig
    {
        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public string Url { get; set; }
        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        /// <value>The start time.</value>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// Gets or sets the last entry id.
        /// </summary>
        /// <value>The last entry id.</value>
        public int LastEntryId { get; set; }
    }
}
