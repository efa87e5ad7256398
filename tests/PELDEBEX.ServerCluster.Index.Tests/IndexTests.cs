using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Moq;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.Utils.Common;
using Xunit;
using static PELDEBEX.ServerCluster.Search.FieldNames;

namespace PELDEBEX.ServerCluster.Index.Tests
{
    public class IndexTests
    {
        // The notes that the database marks as new, as a note index service hands them over.
        private class PendingNotes : IIndexService
        {
            public readonly List<IndexInfo> New = new List<IndexInfo>();
            public readonly List<Guid> Marked = new List<Guid>();
            public IList<Guid> LoadAllDeleteIds() => new List<Guid>();
            public IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate) => indexUpdate == DBIndexUpdateMethod.New ? New : new List<IndexInfo>();
            public void UpdateIndexFields(Guid entityId) => Marked.Add(entityId);
        }

        private static IndexInfo Note(Guid userId, string subject)
        {
            var info = new IndexInfo();
            info.Fields.Add(new IndexField(new IndexFieldInfo(IndexFields.Id, IndexType.NotAnalyzed, IndexFieldType.String), Guid.NewGuid()));
            info.Fields.Add(new IndexField(new IndexFieldInfo(IndexFields.Permission, IndexType.NotAnalyzed, IndexFieldType.String), IndexUtils.QualifyUserId(userId)));
            info.Fields.Add(new IndexField(new IndexFieldInfo(IndexFields.SearchText, IndexType.Analyzed, IndexFieldType.String, false), subject));
            info.Fields.Add(new IndexField(new IndexFieldInfo(IndexFields.Subject, IndexType.Analyzed, IndexFieldType.String), subject));
            return info;
        }

        [Fact]
        public void IndexedNotesAreFoundOnlyByTheirWordsAndUsers()
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var user = Guid.NewGuid();
            var notes = new PendingNotes();
            notes.New.Add(Note(user, "Budget review for March"));
            notes.New.Add(Note(user, "Team lunch"));
            notes.New.Add(Note(Guid.NewGuid(), "Budget of another user"));
            var factory = new IndexServiceFactory(null, null, null, null, null, null, notes, null, null, null,
                null, null, null, null, null, null, null, null, null, null);
            var settings = new Mock<IServerSettingDao>();
            settings.Setup(s => s.Get(It.IsAny<string>())).Returns(new ServerSetting());

            new IndexBuilder(factory, Mock.Of<ILocalAppSettingsDao>(), settings.Object).Index(ResultType.Note);

            Assert.Equal(notes.New.Select(n => n.Id), notes.Marked);
            var requests = (IAsyncRequestCache)Activator.CreateInstance(typeof(AsyncRequestCache),
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
                new object[] { new DateTimeSystem(), new GuidSystem(), new ThreadSystem() }, null);
            var search = new SearchService(Mock.Of<IContactMetaService>(), Mock.Of<ICompanyMetaService>(), Mock.Of<IProjectMetaService>(),
                Mock.Of<IOpportunityMetaService>(), Mock.Of<ITaskMetaService>(), settings.Object, Mock.Of<ILocalAppSettingsDao>(),
                requests, Mock.Of<IIndexFieldServiceFactory>());
            var request = new SearchRequest { SimpleSearch = { SearchString = "budget" } };
            request.SearchOptions.UserId = user;
            request.SearchOptions.Type = ResultType.Note;
            request.SearchOptions.PageSize = 10;
            request.SearchOptions.FieldNames[ResultType.Note] = new List<string> { IndexFields.Subject };

            var id = search.BeginSearch(request);
            while (search.GetProgress(id).Status != AsyncRequestStatus.Done)
                Thread.Sleep(50);
            var found = search.EndSearch(id).SearchResults[ResultType.Note];

            Assert.Equal(1, found.Total);
            Assert.Equal(notes.New[0].Id, found.Results.Single().Id);
            Assert.Equal("Budget review for March", found.Results.Single().Fields.Single().Value);
        }
    }
}
