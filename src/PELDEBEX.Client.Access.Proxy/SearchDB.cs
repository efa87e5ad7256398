/*
 * Forwards the four search calls to the server's search service over api/Service. BeginSearch
 * yields a request id, which GetProgress, EndSearch and Cancel then take.
 */
using System;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Access.Proxy
{
    public partial interface IClientImpl
    {
        ISearchService SearchDB { get; }
    }

    public partial class ClientImpl
    {
        /// <summary>
        /// Each read makes a new SearchDB over the shared connection; it holds no state besides
        /// that connection.
        /// </summary>
        public ISearchService SearchDB => new SearchDB(connection);
    }

    /// <summary>The server's search (ISearchService) through api/Service.</summary>
    public class SearchDB : ISearchService
    {
        private readonly ServerConnection connection;

        public SearchDB(ServerConnection connection)
        {
            this.connection = connection;
        }

        public Guid BeginSearch(SearchRequest searchRequest) => connection.Invoke<Guid>(nameof(ISearchService), nameof(BeginSearch), searchRequest);

        public SearchResponse EndSearch(Guid requestId) => connection.Invoke<SearchResponse>(nameof(ISearchService), nameof(EndSearch), requestId);

        public AsyncRequestProgress GetProgress(Guid requestId) => connection.Invoke<AsyncRequestProgress>(nameof(ISearchService), nameof(GetProgress), requestId);

        /// <summary>
        /// Any reply from the service is read as object and discarded.
        /// </summary>
        public void Cancel(Guid requestId) => connection.Invoke<object>(nameof(ISearchService), nameof(Cancel), requestId);
    }
}
