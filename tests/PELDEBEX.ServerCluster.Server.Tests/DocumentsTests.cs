namespace PELDEBEX.ServerCluster.Server.Tests
{
    using System;
    using System.Linq;
    using PELDEBEX.ServerCluster.Common;
    using PELDEBEX.ServerCluster.Database;
    using PELDEBEX.ServerCluster.Document;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Relation;
    using Xunit;

    /// <summary>The document/folder layer that the DrataLor project controller files its uploads through.</summary>
    [Collection("Server")]
    public class DocumentsTests
    {
        public DocumentsTests(ServerFixture server)
        {
        }

        /// <summary>
        /// A path walked twice from a project's root folder (as the controller's GetFolder walks it) makes each folder
        /// once; a document filed there lists with that folder and its version's file, which the download join finds, and
        /// waits for the indexer until it is marked indexed.
        /// </summary>
        [Fact]
        public void FolderPathAndDocument()
        {
            var project = new Entity(EntityType.Project, Guid.NewGuid());
            var user = Guid.NewGuid();
            using (var access = Access.NewAccess())
            {
                Guid Walk(string path) => path.Split('/').Aggregate(FolderOps.FolderRoot(access, project).FolderId, (parent, name) =>
                    FolderOps.FoldersFromParentId(access, parent).SingleOrDefault(f => f.Name == name)?.FolderId
                    ?? FolderOps.Insert(access, new Folder { Name = name, OwnerId = user, ParentId = parent }, project));
                var folderId = Walk("a/b");
                Assert.Equal(folderId, Walk("a/b"));
                var folders = FolderOps.ReadAll(access, project);
                var root = folders.Single(f => f.ParentId == f.Id);
                Assert.Equal(new[] { "a" }, folders.Where(f => f.ParentId == root.Id && f.Id != root.Id).Select(f => f.Name));

                var fileId = EntityDao<BinaryFile>.Insert(access, new BinaryFile { ObjectPath = "Project/x.pdf", Type = BinaryFileUploadType.file });
                var id = DocumentOps.Insert(access, user, new DocumentLong
                {
                    BinaryFileId = fileId,
                    Document = new Module.Document { Name = "x.pdf", Size = 3, OwnerId = user },
                    FolderShort = new FolderShort { FolderId = folderId },
                    ItemRelation = new[] { new ItemRelation(project.EntityType, project.Id, ItemType.Document, Guid.Empty) }
                }, new VersionRequest { DocumentName = "x.pdf", BinaryFileId = fileId, VersionLabel = "1.0" });
                var document = FolderOps.DocumentsFromEntity(access, project).Single();
                Assert.Equal(("x.pdf", folderId, fileId), (document.Name, document.FolderId, document.LatestVersionId));

                var parameters = new Parameters();
                parameters.Add("@Id", document.LatestVersionId);
                Assert.Equal("Project/x.pdf", EntityDao.Load<string>(access, "SELECT bf.path FROM binary_file bf"
                    + " INNER JOIN document_file_version dfv ON bf.id = dfv.binary_file_id WHERE dfv.binary_file_id = @Id", parameters));

                // The indexer reads the new document with its version until it marks it indexed.
                Assert.Equal(user, EntityDao<Document.Version>.Read(access, DocumentOps.GetFirstVersionId(access, id)).CheckInUserId);
                Assert.Equal("1.0", DocumentOps.GetDocumentsForIndex(access, DBIndexUpdateMethod.Add).Single(d => d.Id == id).VersionLabel);
                DocumentOps.UpdateIndexField(access, id);
                Assert.DoesNotContain(DocumentOps.GetDocumentsForIndex(access, DBIndexUpdateMethod.Add), d => d.Id == id);
            }
        }
    }
}
