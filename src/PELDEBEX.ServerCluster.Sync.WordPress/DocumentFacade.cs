/*
 * Stores and removes documents and resolves folder paths for an entity in the document store, and
 * each public method opens its own database access for the length of the call. SaveDocument
 * registers an already uploaded binary file as a document in a folder, which is typically one
 * returned by the folder methods. CreateFolder, GetFolder and GetOrCreateFolder all start at the
 * entity's root folder, split the path on forward and back slashes, and descend one segment at a
 * time. They differ only in what they do when a segment does not exist. DeleteDocument finds one
 * matching document by folder, name and owning entity, then deletes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Document;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;
    using Document = PELDEBEX.ServerCluster.Module.Document;
    public class DocumentFacade : IDocumentFacade
    {
        /// <summary>
        /// Used only to upload the generated MHT comment file during SaveDocument.
        /// </summary>
        private readonly IBinaryFileFacade _binaryFileFacade;

        public DocumentFacade(IBinaryFileFacade binaryFileFacade)
        {
            _binaryFileFacade = binaryFileFacade;
        }

        /// <summary>
        /// binaryFileId must refer to file content that is already stored, because it is placed
        /// both on the document and on its first version.
        /// </summary>
        public void SaveDocument(Guid userId, Entity entity, Guid binaryFileId, Guid folderId, string documentName, long size)
        {
            // The single ItemRelation links the new document to the given entity, which is how the
            // query in DeleteDocument later matches it by ItemParentType and ItemParentId.
            var document = new DocumentLong
            {
                BinaryFileId = binaryFileId,
                Document = new Document
                {
                    Name = documentName,
                    Size = size,
                    OwnerId = userId
                },
                FolderShort = new FolderShort { FolderId = folderId },
                ItemRelation = new List<ItemRelation> { new ItemRelation(entity.EntityType, entity.Id, ItemType.Document, Guid.Empty) }
            };

            // A small MHT file is built and uploaded so its binary file ID can serve as the
            // version comment; the local temp file is deleted once the upload returns or fails.
            string mhtFilePath = MhtUtils.ConvertHtmlBodyToMhtFile("Document creation", "");
            Guid uploadFileId;
            // If SaveFile throws, the temp file is still deleted and the exception propagates, so
            // no document row is inserted.
            try
            {
                uploadFileId = _binaryFileFacade.SaveFile(mhtFilePath, EntityType.Document, BinaryFileUploadType.Document);
            }
            finally
            {
                Disk.SafeDelete(mhtFilePath);
            }

            // CommentId points at the uploaded MHT file, not at the document content.
            var versionRequest = new VersionRequest
            {
                DocumentName = documentName,
                BinaryFileId = binaryFileId,
                CommentId = uploadFileId,
                VersionLabel = "Initial version"
            };

            using (var db = Access.NewAccess("GCLCCDGenV2"))
            {
                // The document, its folder placement, its relation and its first version are
                // passed together in one Insert call.
                DocumentOps.Insert(db, userId, document, versionRequest);
            }
        }

        /// <summary>
        /// Returns the root folder ID for a null, empty or whitespace name; otherwise it creates
        /// each missing segment and returns the ID of the deepest folder.
        /// </summary>
        public Guid CreateFolder(Entity entity, Guid userId, string folderName)
        {
            Guid result;
            using (var db = Access.NewAccess("GCLCCDGenV2"))
            {
                var rootFolderBridge = FolderOps.FolderRoot(db, entity);
                if (string.IsNullOrWhiteSpace(folderName))
                {
                    result = rootFolderBridge.FolderId;
                }
                else
                {
                    // RemoveEmptyEntries drops empty segments, so "a//b\\c/" yields ["a","b","c"],
                    // and a path made only of slashes yields no segments and returns the root ID.
                    var splitFolder = folderName.Split(new[] {"/", "\\"}, StringSplitOptions.RemoveEmptyEntries);
                    var lastFolderId = rootFolderBridge.FolderId;

                    foreach (var subfolderName in splitFolder)
                    {
                        // SingleOrDefault throws if two children of the same parent match the
                        // segment name, so duplicate sibling names end the walk with an exception.
                        var subFolder = FolderOps.FoldersFromParentId(db, lastFolderId)
                            .SingleOrDefault(e => e.Name.EqualsInvariant(subfolderName));
                        
                        if (subFolder != null)
                        {
                            lastFolderId = subFolder.FolderId;
                        }
                        else
                        {
                            // Each new folder becomes the parent for the next segment, so for
                            // "a/b" with neither existing, "a" is created under the root and "b"
                            // under "a".
                            var subFolderToCreate = new Folder { Name = subfolderName, OwnerId = userId, ParentId = lastFolderId };
                            // Unlike GetOrCreateFolder, this method lets a whitespace-only segment
                            // such as " " reach this insert as a folder name.
                            lastFolderId = FolderOps.Insert(db, subFolderToCreate, entity);
                        }
                    }
                    result = lastFolderId;
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up the same path without creating anything; the first missing segment makes the
        /// whole call return Guid.Empty, while an empty name returns the root ID.
        /// </summary>
        public Guid GetFolder(Entity entity, Guid userId, string folderName)
        {
            Guid result;
            using (var db = Access.NewAccess("GCLCCDGenV2"))
            {
                var rootFolderBridge = FolderOps.FolderRoot(db, entity);
                if (string.IsNullOrWhiteSpace(folderName))
                {
                    result = rootFolderBridge.FolderId;
                }
                else
                {
                    var splitFolder = folderName.Split(new[] { "/", "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    var lastFolderId = rootFolderBridge.FolderId;

                    foreach (var subfolderName in splitFolder)
                    {
                        var subFolder = FolderOps.FoldersFromParentId(db, lastFolderId)
                            .SingleOrDefault(e => e.Name.EqualsInvariant(subfolderName));
                        
                        if (subFolder != null)
                        {
                            lastFolderId = subFolder.FolderId;
                        }
                        else
                        {
                            // Returning from inside the using block still disposes the database
                            // access.
                            return Guid.Empty;
                        }
                    }
                    result = lastFolderId;
                }
            }
            return result;
        }

        /// <summary>
        /// Behaves like CreateFolder, except that a whitespace-only segment returns Guid.Empty;
        /// folders already inserted for earlier segments in the same path stay in place.
        /// </summary>
        public Guid GetOrCreateFolder(Entity entity, Guid userId, string folderName)
        {
            Guid result;
            using (var db = Access.NewAccess("GCLCCDGenV2"))
            {
                var rootFolderBridge = FolderOps.FolderRoot(db, entity);
                if (string.IsNullOrWhiteSpace(folderName))
                {
                    result = rootFolderBridge.FolderId;
                }
                else
                {
                    var splitFolder = folderName.Split(new[] { "/", "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    var lastFolderId = rootFolderBridge.FolderId;

                    foreach (var subfolderName in splitFolder)
                    {
                        if (string.IsNullOrWhiteSpace(subfolderName))
                            return Guid.Empty;
                            
                        var subFolder = FolderOps.FoldersFromParentId(db, lastFolderId)
                            .SingleOrDefault(e => e.Name.EqualsInvariant(subfolderName));
                        
                        if (subFolder != null)
                        {
                            lastFolderId = subFolder.FolderId;
                        }
                        else
                        {
                            var subFolderToCreate = new Folder { Name = subfolderName, OwnerId = userId, ParentId = lastFolderId };
                            lastFolderId = FolderOps.Insert(db, subFolderToCreate, entity);
                        }
                    }
                    result = lastFolderId;
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes at most one document per call; when several matching documents share the folder
        /// and name, TOP 1 picks one of them.
        /// </summary>
        public void DeleteDocument(Entity entity, Guid folderId, string documentName)
        {
            using (var db = Access.NewAccess("GCLCCDGenV2"))
            {
                // Only rows with RowStatus 0 and a null ItemParentInternalType are matched, so a
                // document related to the entity in any other way is not found.
                var sql = @" SELECT TOP 1 d.DocumentId FROM DocumentFolderBridge dfb JOIN Document d ON dfb.DocumentId = d.DocumentId 
					    JOIN ItemRelation ir ON dfb.DocumentId = ir.ItemId WHERE dfb.FolderId = @FolderId AND d.Name = @DocumentName
					    AND ir.ItemParentType = @EntityType AND ir.ItemParentId = @ParentId AND ir.ItemParentInternalType is null AND d.RowStatus = 0 ";
                
                var parameters = new Parameters();
                parameters.Add("FolderId", folderId);
                parameters.Add("DocumentName", documentName);
                // The entity type is passed as its enum name, because ItemParentType is compared
                // as a string in the query.
                parameters.Add("EntityType", entity.EntityType.ToString());
                parameters.Add("ParentId", entity.Id);
                var documentId = EntityDao.Load<Guid>(db, sql, parameters, 30);

                // Delete runs only when the lookup yields a non-empty ID; otherwise the call
                // changes nothing.
                if (documentId != Guid.Empty)
                {
                    DocumentOps.Delete(db, documentId);
                }
            }
        }
    }
}
