using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Threading;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    [Collection("Server")]
    public class ServerIndexTests
    {
        private readonly ServerFixture _server;

        public ServerIndexTests(ServerFixture server)
        {
            _server = server;
        }

        private SearchResult Search(Guid user, string words)
        {
            var search = _server.Host.Context.GetObject<ISearchService>("SearchServiceImpl");
            var request = new SearchRequest { SimpleSearch = { SearchString = words } };
            request.SearchOptions.UserId = user;
            request.SearchOptions.Type = ResultType.Note;
            request.SearchOptions.PageSize = 10;
            request.SearchOptions.FieldNames[ResultType.Note] = new List<string> { FieldNames.IndexFields.Subject };
            var id = search.BeginSearch(request);
            while (search.GetProgress(id).Status < AsyncRequestStatus.Done)
                Thread.Sleep(50);
            return search.EndSearch(id).SearchResults.TryGetValue(ResultType.Note, out var found) ? found : null;
        }

        // The started indexer's pass over the notes, run at once (each test server on this database indexes too,
        // and may take the note's turn first), until the search sees what is asked.
        private SearchResult Indexed(Guid user, string words, Func<SearchResult, bool> done)
        {
            var watch = Stopwatch.StartNew();
            SearchResult found;
            do
            {
                _server.Host.Context.GetObject<Index.IndexBuilder>("IndexBuilder").Index(ResultType.Note);
                found = Search(user, words);
            }
            while (!done(found) && watch.Elapsed < TimeSpan.FromSeconds(60));
            return found;
        }

        [Fact]
        public void ANoteSavedOverHttpIsFoundByItsOwnersSearchUntilDeleted()
        {
            var login = _server.Login("ann" + Guid.NewGuid().ToString("N"));
            var word = "w" + Guid.NewGuid().ToString("N");
            var created = _server.Signed(HttpMethod.Post, "api/Note", login, $"{{\"Subject\":\"Budget {word}\"}}");
            var note = JObject.Parse(created.Content.ReadAsStringAsync().Result);
            _server.Signed(HttpMethod.Post, "api/Note", login, "{\"Subject\":\"Team lunch\"}");
            var owner = (Guid)note["ownerId"];

            var found = Indexed(owner, word, r => r != null);
            Assert.Equal((Guid)note["id"], Assert.Single(found.Results).Id);
            Assert.Equal("Budget " + word, Assert.Single(found.Results[0].Fields).Value);
            Assert.Null(Search(Guid.NewGuid(), word));

            Assert.Equal(HttpStatusCode.OK, _server.Signed(HttpMethod.Delete, "api/Note/" + note["id"], login).StatusCode);
            Assert.Null(Indexed(owner, word, r => r == null));
        }
    }
}
