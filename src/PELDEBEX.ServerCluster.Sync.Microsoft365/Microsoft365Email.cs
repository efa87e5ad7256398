/*
 * Holds one downloaded mail message as plain data, with EmlFilePath naming the local .eml file
 * that the external entity service writes.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    [Serializable]
    public class Microsoft365Email
    {
        #region Public Properties

        public string Id { get; set; }
        public string EmlFilePath { get; set; }
        public string Subject { get; set; }
        public DateTime Date { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string FolderId { get; set; }
        
        #endregion
    }
}
