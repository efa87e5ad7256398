/*
 * Builds a note index from an in-memory source of pending notes, then queries it through the
 * search service's asynchronous requests. PendingNotes hands the builder new notes on an Add load
 * and deleted ids on a delete load, and records every id the builder marks as indexed. Each test
 * first points the current directory at a new temporary folder, then indexes, then searches, so no
 * test sees another's index. The custom Priority field is used when notes are built and is also
 * registered with the search service, so advanced conditions can compare it as a number.
 */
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
            /// <summary>
            /// Notes returned for an Add load; the first test empties it to simulate a pass with
            /// nothing new.
            /// </summary>
            public readonly List<IndexInfo> New = new List<IndexInfo>();
            /// <summary>
            /// Ids returned as deleted on every delete load.
            /// </summary>
            public readonly List<Guid> Deleted = new List<Guid>();
            /// <summary>
            /// Ids passed to UpdateIndexFields, in call order; the tests compare this order with
            /// New and read its last entry.
            /// </summary>
            public readonly List<Guid> Marked = new List<Guid>();
            public IList<Guid> LoadAllDeleteIds() => Deleted;
            /// <summary>
            /// Only an Add load returns the pending notes; any other update method gets a new empty
            /// list.
            /// </summary>
            public IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate) => indexUpdate == DBIndexUpdateMethod.Add ? New : new List<IndexInfo>();
            public void UpdateIndexFields(Guid entityId) => Marked.Add(entityId);
        }

        /// <summary>
        /// Builds a note with five fields: a fresh id, the owner's qualified id as the permission,
        /// the subject as analyzed SearchText and as analyzed Subject, and the priority as an int
        /// field.
        /// </summary>
        private static IndexInfo Note(Guid userId, string subject, int priority = 0)
        {
            var info = new IndexInfo();
            // A new Guid per call keeps notes apart even when their subjects match.
            info.Fields.Add(new IndexField(new IndexFieldInfo(IndexFields.Id, IndexType.NotAnalyzed, IndexFieldType.String), Guid.NewGuid()));
            // The permission carries the owner, so a search by one user must not return another
            // user's note, even when the words match.
            info.Fields.Add(new IndexField(new IndexFieldInfo(IndexFields.Permission, IndexType.NotAnalyzed, IndexFieldType.String), IndexUtils.QualifyUserId(userId)));
            info.Fields.Add(new IndexField(new IndexFieldInfo(IndexFields.SearchText, IndexType.Analyzed, IndexFieldType.String, false), subject));
            info.Fields.Add(new IndexField(new IndexFieldInfo(IndexFields.Subject, IndexType.Analyzed, IndexFieldType.String), subject));
            info.Fields.Add(new IndexField(Priority, priority));
            return info;
        }

        /// <summary>
        /// The "fPriority" int field, shared by the indexed notes and the search service's note
        /// field list so that both sides agree on its name and type.
        /// </summary>
        private static readonly IndexFieldInfo Priority = new IndexFieldInfo("fPriority", IndexType.NotAnalyzed, IndexFieldType.Int);

        /// <summary>
        /// Wires a search service whose only real parts are the request cache, the given settings
        /// and a note field service that lists Priority alone; the other meta services are empty
        /// mocks.
        /// </summary>
        private static SearchService NewSearchService(IServerSettingDao settings)
        {
            // The AsyncRequestCache constructor is non-public, so it is reached by reflection with
            // NonPublic | Instance binding, passing the system clock, Guid and thread wrappers.
            var requests = (IAsyncRequestCache)Activator.CreateInstance(typeof(AsyncRequestCache),
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
                new object[] { new DateTimeSystem(), new GuidSystem(), new ThreadSystem() }, null);
            // Keyed by the field's own name, so a condition on "fPriority" finds its int type.
            var noteFields = Mock.Of<IIndexFieldService>(f => f.GetIndexFieldInfos() == new Dictionary<string, IndexFieldInfo> { { Priority.FieldName, Priority } });
            return new SearchService(Mock.Of<IContactMetaService>(), Mock.Of<ICompanyMetaService>(), Mock.Of<IProjectMetaService>(),
                Mock.Of<IOpportunityMetaService>(), Mock.Of<ITaskMetaService>(), settings, Mock.Of<ILocalAppSettingsDao>(),
                requests, Mock.Of<IIndexFieldServiceFactory>(f => f.GetIndexFieldService(ResultType.Note) == noteFields));
        }

        /// <summary>
        /// Runs one note search for the user and returns the note results, or null when the
        /// finished request has no note entry.
        /// </summary>
        private static SearchResult Search(SearchService search, Guid user, string words, Condition condition = null)
        {
            // A condition turns the request into an advanced search; without one only the words
            // are used.
            var request = new SearchRequest { SimpleSearch = { SearchString = words }, IsAdvancedSearch = condition != null };
            if (condition != null)
                request.AdvancedSearch.Conditions.Add(condition);
            request.SearchOptions.UserId = user;
            request.SearchOptions.Type = ResultType.Note;
            request.SearchOptions.PageSize = 10;
            // Only Subject is requested, so each result carries a single field holding the
            // subject.
            request.SearchOptions.FieldNames[ResultType.Note] = new List<string> { IndexFields.Subject };
            var id = search.BeginSearch(request);
            // Polls every 50 ms with no time limit; a request that never reaches Done stalls the
            // test.
            while (search.GetProgress(id).Status != AsyncRequestStatus.Done)
                Thread.Sleep(50);
            // Null, not an empty result, when nothing of the note type was found.
            return search.EndSearch(id).SearchResults.TryGetValue(ResultType.Note, out var found) ? found : null;
        }

        [Fact]
        public void IndexedNotesAreFoundOnlyByTheirWordsAndUsersUntilDeleted()
        {
            // A new folder per test keeps an index left by earlier runs out of this one.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var user = Guid.NewGuid();
            var notes = new PendingNotes();
            notes.New.Add(Note(user, "Budget review for March"));
            notes.New.Add(Note(user, "Team lunch"));
            notes.New.Add(Note(Guid.NewGuid(), "Budget of another user"));
            // Of the twenty services, only the seventh, the note source, is given; indexing notes
            // reaches no other.
            var factory = new IndexServiceFactory(null, null, null, null, null, null, notes, null, null, null,
                null, null, null, null, null, null, null, null, null, null);
            var settings = new Mock<IServerSettingDao>();
            // Any setting key yields a default ServerSetting.
            settings.Setup(s => s.Get(It.IsAny<string>())).Returns(new ServerSetting());
            var builder = new IndexBuilder(factory, Mock.Of<ILocalAppSettingsDao>(), settings.Object);
            var search = NewSearchService(settings.Object);

            builder.Index(ResultType.Note);

            // Each new note is marked once, in the order it was handed over.
            Assert.Equal(notes.New.Select(n => n.Id), notes.Marked);
            var found = Search(search, user, "budget");
            // One hit, not two: "Budget of another user" holds the word but carries another user's
            // permission.
            Assert.Equal(1, found.Total);
            Assert.Equal(notes.New[0].Id, found.Results.Single().Id);
            Assert.Equal("Budget review for March", found.Results.Single().Fields.Single().Value);

            var deleted = notes.New[0].Id;
            // With New cleared, the second pass adds nothing and only applies the deletion.
            notes.New.Clear();
            notes.Deleted.Add(deleted);
            builder.Index(ResultType.Note);

            // The deleted note was the user's only "budget" match, so the search returns no note
            // entry at all.
            Assert.Null(Search(search, user, "budget"));
            Assert.Equal(1, Search(search, user, "lunch").Total);
            // A deleted note is marked as well, after the three marks from the first pass.
            Assert.Equal(deleted, notes.Marked.Last());
        }

        [Fact]
        public void AdvancedSearchComparesNumericFields()
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var user = Guid.NewGuid();
            var notes = new PendingNotes();
            // Priorities 1, 2 and 3, with subjects "Note 1" to "Note 3".
            for (var priority = 1; priority <= 3; priority++)
                notes.New.Add(Note(user, "Note " + priority, priority));
            var factory = new IndexServiceFactory(null, null, null, null, null, null, notes, null, null, null,
                null, null, null, null, null, null, null, null, null, null);
            var settings = Mock.Of<IServerSettingDao>(s => s.Get(It.IsAny<string>()) == new ServerSetting());
            new IndexBuilder(factory, Mock.Of<ILocalAppSettingsDao>(), settings).Index(ResultType.Note);
            var search = NewSearchService(settings);
            // Builds a condition on fPriority against an int value.
            Condition Compare(RelationalOperator op, int value) => new Condition { Type = ResultType.Note, Field = Priority.FieldName, Operator = op, Value = value };

            // Greater than 1 matches the priority 2 and 3 notes; both sides are sorted by id so
            // the result order does not matter.
            Assert.Equal(new[] { notes.New[1].Id, notes.New[2].Id }.OrderBy(i => i),
                Search(search, user, null, Compare(RelationalOperator.Greater, 1)).Results.Select(r => r.Id).OrderBy(i => i));
            Assert.Equal(notes.New[2].Id, Search(search, user, null, Compare(RelationalOperator.Equal, 3)).Results.Single().Id);
            // Not equal to 3 leaves the priority 1 and 2 notes.
            Assert.Equal(2, Search(search, user, null, Compare(RelationalOperator.UnEqual, 3)).Total);
        }
    }
}
