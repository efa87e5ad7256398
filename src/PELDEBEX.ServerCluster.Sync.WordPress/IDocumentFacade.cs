/*
 * Contract for filing documents into named folders under an entity and a user. The folder methods
 * turn a folder name into a Guid, and SaveDocument and DeleteDocument then take that Guid as
 * folderId, so a folder is resolved first.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using PELDEBEX.ServerCluster.Object;

    public interface IDocumentFacade
    {
        void SaveDocument(Guid userId, Entity entity, Guid binaryFileId, Guid folderId, string documentName, long size);
        Guid CreateFolder(Entity entity, Guid userId, string folderName);
        Guid GetFolder(Entity entity, Guid userId, string folderName);
        Guid GetOrCreateFolder(Entity entity, Guid userId, string folderName);
        void DeleteDocument(Entity entity, Guid folderId, string documentName);
    }
}
