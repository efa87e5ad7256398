/*
 * Serializable folder record holding string id, display name and parent id, with no validation, so
 * each defaults to null.
 */
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    using System;

    [Serializable]
    public class Microsoft365FolderBase
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public string ParentFolderId { get; set; }
    }
}
