/*
 * Bundles one search request's result type, its Lucene query and its search options into a single
 * internal item.
 */
using System;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Lucene.Net.Util;
using PELDEBEX.ServerCluster;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index.Internal
{
	internal class ResultTaskItem
	{
		#region ResultTaskItem 构造函数

		/// <summary>
		/// 创建一个查询的结果
		/// </summary>
		public ResultTaskItem(ResultType type, Query searchQuery, SearchOptions searchOptions)
		{
			// The setters are private, so these three values can only be reassigned from inside
			// this class.
			this.SearchQuery = searchQuery;
			this.SearchOptions = searchOptions;
			this.Type = type;
		}

		#endregion

		public Query SearchQuery { get;private set; }

		public SearchOptions SearchOptions { get; private set; }

		public ResultType Type { get; private set; }
	}
}
