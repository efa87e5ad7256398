/*
 * Serializable email folder record that adds a nullable child folder count to the inherited folder
 * fields.
 */
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    using System;

    [Serializable]
    public class Microsoft365EmailFolder : Microsoft365FolderBase
    {

        public Nullable<int> ChildFolderCount { get; set; }

    }
}
