using Lucene.Net.Search;
using PELDEBEX.ServerCluster.Index.Internal;

namespace PELDEBEX.ServerCluster.Search
{
    /// <summary>
    /// One query of a search with the categories it runs against: the queued ResultTaskItem, under
    /// the name SearchService gives it.
    /// </summary>
    internal class QueryInfo : ResultTaskItem
    {
        public QueryInfo(ResultType type, Query query, SearchOptions searchOptions) : base(type, query, searchOptions)
        {
        }

        public Query Query => SearchQuery;
    }
}
