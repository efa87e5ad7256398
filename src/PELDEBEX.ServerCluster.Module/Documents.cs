// The document/folder layer that the DrataLor project controller (DrataLorProjectController), the WordPress document facade (DocumentFacade) and
// the document index service (DocumentIndexService) call: an entity's folder tree and the documents filed in it, each with its file
// versions, read and written through the raw database access. Tables: Schema/Documents.sql (the view binary_file:
// Schema/Views.sql), Document (Schema/Opportunities.sql) and ItemRelation (Schema/Relations.sql), which links folders
// and documents to their entity.
namespace PELDEBEX.ServerCluster.Document
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using PELDEBEX.ServerCluster.Database;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Relation;

    /// <summary>
    /// A folder of an entity's document tree; the entity's root folder is its own parent.
    /// </summary>
    [Serializable]
    [Item("Folder", true)]
    public class Folder : ObjectBase
    {
        [Field("Name")]
        public string Name { get; set; }

        [Field("OwnerId")]
        public Guid OwnerId { get; set; }

        [Field("ParentId")]
        public Guid ParentId { get; set; }
    }

    /// <summary>
    /// A folder as a document is filed in it or a path is walked through it.
    /// </summary>
    [Item]
    public class FolderShort
    {
        [Field("FolderId")]
        public Guid FolderId { get; set; }

        [Field("Name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// A filed document as a folder listing shows it; LatestVersionId is the binary file of its latest version.
    /// </summary>
    [Item]
    public class DocumentShort
    {
        [Field("Name")]
        public string Name { get; set; }

        [Field("FolderId")]
        public Guid FolderId { get; set; }

        [Field("LatestVersionId")]
        public Guid LatestVersionId { get; set; }
    }

    /// <summary>
    /// A document as the search index reads it, with its latest version and that version's comment file.
    /// </summary>
    [Item]
    public class DocumentIndex
    {
        [Field("Id")]
        public Guid Id { get; set; }

        [Field("Name")]
        public string Name { get; set; }

        [Field("VersionLabel")]
        public string VersionLabel { get; set; }

        [Field("Size")]
        public long Size { get; set; }

        [Field("CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [Field("ModifiedOn")]
        public DateTime ModifiedOn { get; set; }

        [Field("CheckInUserId")]
        public Guid CheckInUserId { get; set; }

        [Field("CommentDepotId")]
        public Guid CommentDepotId { get; set; }

        [Field("CommentPath")]
        public string CommentPath { get; set; }
    }

    /// <summary>
    /// A document's file version; its id is the id of the binary file it stores.
    /// </summary>
    [Serializable]
    [Item("document_file_version", true)]
    public class Version : ObjectBase
    {
        [Field("check_in_user_id")]
        public Guid CheckInUserId { get; set; }
    }

    /// <summary>
    /// A document to insert: its record, the folder it is filed in and the relations to the entities it belongs to
    /// (their RightId is set to the new document).
    /// </summary>
    public class DocumentLong
    {
        public Guid BinaryFileId { get; set; }

        public Module.Document Document { get; set; }

        public FolderShort FolderShort { get; set; }

        public IList<ItemRelation> ItemRelation { get; set; }
    }

    /// <summary>
    /// One version of a document: the uploaded file, its name, label and comment (an MHT binary file).
    /// </summary>
    public class VersionRequest
    {
        public string DocumentName { get; set; }

        public Guid BinaryFileId { get; set; }

        public Guid CommentId { get; set; }

        public string VersionLabel { get; set; }
    }

    /// <summary>
    /// The folder trees of entities: every folder is related to its entity through ItemRelation (ItemType.Folder).
    /// </summary>
    public static class FolderOps
    {
        /// <summary>
        /// The entity's root folder, created on first use.
        /// </summary>
        public static FolderShort FolderRoot(Access access, Entity entity)
        {
            var root = ReadAll(access, entity).SingleOrDefault(f => f.ParentId == f.Id);
            var rootId = root?.Id ?? Insert(access, new Folder { Name = entity.EntityType.ToString() }, entity);
            return new FolderShort { FolderId = rootId, Name = root?.Name ?? entity.EntityType.ToString() };
        }

        /// <summary>
        /// The sub-folders of a folder (a root is not its own sub-folder).
        /// </summary>
        public static IList<FolderShort> FoldersFromParentId(Access access, Guid folderId)
        {
            var parameters = new Parameters();
            parameters.Add("@ParentId", folderId);
            return EntityDao.LoadAll<FolderShort>(access,
                "SELECT Id AS FolderId, Name FROM Folder WHERE ParentId = @ParentId AND Id <> ParentId AND IsRemoved = 0", parameters);
        }

        /// <summary>
        /// Inserts a folder of the entity; a folder without a parent becomes the entity's root.
        /// </summary>
        public static Guid Insert(Access access, Folder folder, Entity entity)
        {
            var id = EntityDao<Folder>.Insert(access, folder);
            if (folder.ParentId == Guid.Empty)
            {
                var parameters = new Parameters();
                parameters.Add("@Id", id);
                access.ExecuteCommand("UPDATE Folder SET ParentId = Id WHERE Id = @Id", parameters);
                folder.ParentId = id;
            }

            ItemRelationOps.Insert(access, new ItemRelation(entity.EntityType, entity.Id, ItemType.Folder, id));
            return id;
        }

        /// <summary>
        /// All folders of the entity.
        /// </summary>
        public static IList<Folder> ReadAll(Access access, Entity entity)
        {
            return EntityDao<Folder>.LoadAll(access, "SELECT f.* FROM Folder f INNER JOIN ItemRelation r ON r.RightId = f.Id"
                + " WHERE r.LeftType = @LeftType AND r.LeftId = @LeftId AND r.RightType = @RightType AND r.IsRemoved = 0 AND f.IsRemoved = 0",
                ItemRelationOps.Parameters(entity, ItemType.Folder));
        }

        /// <summary>
        /// The documents of the entity with the folder each is filed in.
        /// </summary>
        public static IList<DocumentShort> DocumentsFromEntity(Access access, Entity entity)
        {
            return EntityDao.LoadAll<DocumentShort>(access, "SELECT d.Name, b.FolderId, (SELECT v.binary_file_id FROM document_file_version v"
                + " WHERE v.document_id = d.Id ORDER BY v.created_on DESC LIMIT 1) AS LatestVersionId"
                + " FROM Document d INNER JOIN ItemRelation r ON r.RightId = d.Id INNER JOIN DocumentFolderBridge b ON b.DocumentId = d.Id"
                + " WHERE r.LeftType = @LeftType AND r.LeftId = @LeftId AND r.RightType = @RightType AND r.IsRemoved = 0 AND d.IsRemoved = 0",
                ItemRelationOps.Parameters(entity, ItemType.Document));
        }
    }

    /// <summary>
    /// Documents: the record (Document table), its folder and search-index flag (DocumentFolderBridge), its entities
    /// (ItemRelation) and its file versions (document_file_version, keyed by the version's binary file).
    /// </summary>
    public static class DocumentOps
    {
        /// <summary>
        /// Inserts the document with its first version in one transaction and returns its id.
        /// </summary>
        public static Guid Insert(Access access, Guid ownerId, DocumentLong document, VersionRequest versionRequest)
        {
            var id = Guid.NewGuid();
            var now = DateTime.UtcNow;
            var parameters = new Parameters();
            parameters.Add("@Id", id);
            parameters.Add("@Now", now);
            parameters.Add("@UserId", ownerId);
            parameters.Add("@OwnerId", document.Document.OwnerId);
            parameters.Add("@Name", document.Document.Name);
            parameters.Add("@Size", document.Document.Size);
            parameters.Add("@FolderId", document.FolderShort.FolderId);
            parameters.Add("@BinaryFileId", versionRequest.BinaryFileId);
            parameters.Add("@DocumentName", versionRequest.DocumentName);
            parameters.Add("@VersionLabel", versionRequest.VersionLabel);
            parameters.Add("@CommentId", versionRequest.CommentId);
            parameters.Add("@IndexUpdate", (int)DBIndexUpdateMethod.Add);
            access.BeginTransaction();
            try
            {
                access.ExecuteCommand("INSERT INTO Document (Id, Version, Timestamp, IsRemoved, CreatedBy, CreatedOn, ModifiedOn, ModifiedBy, OwnerId, Name, Size)"
                    + " VALUES (@Id, 1, @Now, 0, @UserId, @Now, @Now, @UserId, @OwnerId, @Name, @Size)", parameters);
                access.ExecuteCommand("INSERT INTO DocumentFolderBridge (DocumentId, FolderId, IndexUpdate) VALUES (@Id, @FolderId, @IndexUpdate)", parameters);
                access.ExecuteCommand("INSERT INTO document_file_version (Id, Version, Timestamp, IsRemoved, binary_file_id, document_id, name, version_label, comment_id, check_in_user_id, created_on)"
                    + " VALUES (@BinaryFileId, 1, @Now, 0, @BinaryFileId, @Id, @DocumentName, @VersionLabel, @CommentId, @UserId, @Now)", parameters);
                foreach (var relation in document.ItemRelation)
                {
                    relation.RightId = id;
                    ItemRelationOps.Insert(access, relation);
                }

                access.CommitTransaction();
            }
            catch
            {
                access.RollbackTransaction();
                throw;
            }

            document.Document.Id = id;
            return id;
        }

        /// <summary>
        /// Marks the document removed; its versions and relations stay.
        /// </summary>
        public static void Delete(Access access, Guid id)
        {
            var parameters = new Parameters();
            parameters.Add("@Id", id);
            parameters.Add("@Now", DateTime.UtcNow);
            access.ExecuteCommand("UPDATE Document SET IsRemoved = 1, Version = Version + 1, Timestamp = @Now WHERE Id = @Id", parameters);
        }

        /// <summary>
        /// The documents whose index flag is the given method.
        /// </summary>
        public static IList<DocumentIndex> GetDocumentsForIndex(Access access, DBIndexUpdateMethod indexUpdate)
        {
            var parameters = new Parameters();
            parameters.Add("@IndexUpdate", (int)indexUpdate);
            return EntityDao.LoadAll<DocumentIndex>(access, "SELECT d.Id, d.Name, d.Size, d.CreatedOn, d.ModifiedOn, v.version_label AS VersionLabel,"
                + " v.check_in_user_id AS CheckInUserId, c.DepotId AS CommentDepotId, c.ObjectPath AS CommentPath"
                + " FROM Document d INNER JOIN DocumentFolderBridge b ON b.DocumentId = d.Id"
                + " INNER JOIN document_file_version v ON v.Id = (SELECT Id FROM document_file_version WHERE document_id = d.Id ORDER BY created_on DESC LIMIT 1)"
                + " LEFT JOIN BinaryFile c ON c.Id = v.comment_id WHERE b.IndexUpdate = @IndexUpdate AND d.IsRemoved = 0", parameters);
        }

        /// <summary>
        /// The id of the document's first version.
        /// </summary>
        public static Guid GetFirstVersionId(Access access, Guid documentId)
        {
            var parameters = new Parameters();
            parameters.Add("@DocumentId", documentId);
            return EntityDao.Load<Guid>(access, "SELECT Id FROM document_file_version WHERE document_id = @DocumentId ORDER BY created_on LIMIT 1", parameters);
        }

        /// <summary>
        /// The ids of all documents that the index should hold.
        /// </summary>
        public static IList<Guid> GetAllRequireIndexDocumentIdsQuery(Access access)
        {
            return EntityDao.LoadAll<Guid>(access, "SELECT Id FROM Document WHERE IsRemoved = 0");
        }

        /// <summary>
        /// Marks the document as indexed.
        /// </summary>
        public static void UpdateIndexField(Access access, Guid documentId)
        {
            var parameters = new Parameters();
            parameters.Add("@IndexUpdate", (int)DBIndexUpdateMethod.Ready);
            parameters.Add("@DocumentId", documentId);
            access.ExecuteCommand("UPDATE DocumentFolderBridge SET IndexUpdate = @IndexUpdate WHERE DocumentId = @DocumentId", parameters);
        }
    }

    /// <summary>
    /// ItemRelation rows as the server's object mapping keeps them (enums as numbers), written through the raw access.
    /// </summary>
    internal static class ItemRelationOps
    {
        public static void Insert(Access access, ItemRelation relation)
        {
            var parameters = Parameters(new Entity(relation.LeftType, relation.LeftId), relation.RightType);
            parameters.Add("@Id", Guid.NewGuid());
            parameters.Add("@Now", DateTime.UtcNow);
            parameters.Add("@RightId", relation.RightId);
            parameters.Add("@Direction", (int)relation.Direction);
            access.ExecuteCommand("INSERT INTO ItemRelation (Id, Version, Timestamp, IsRemoved, LeftType, LeftId, RightType, RightId, Direction)"
                + " VALUES (@Id, 1, @Now, 0, @LeftType, @LeftId, @RightType, @RightId, @Direction)", parameters);
        }

        /// <summary>
        /// The parameters that select the items of one type related to the entity.
        /// </summary>
        public static Parameters Parameters(Entity entity, ItemType itemType)
        {
            var parameters = new Parameters();
            parameters.Add("@LeftType", (int)entity.EntityType);
            parameters.Add("@LeftId", entity.Id);
            parameters.Add("@RightType", (int)itemType);
            return parameters;
        }
    }
}
