/*
 * Defines a contract for sending GET, POST, PUT and DELETE requests to a route, each call taking a
 * WordPressConfig and returning a RestSharp response.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public interface IRestApiService
	{
		/// <summary>
		/// Only the GET call takes paging, search and edit-mode arguments, and each of them is
		/// optional.
		/// </summary>
		RestSharp.RestResponse ExecuteGet(WordPressConfig wordPressConfig, string route, int? pageSize = null, int? pageOffset = null,
			System.Collections.Generic.IList<Search> search = null, string editMode = null);
		RestSharp.RestResponse ExecutePost(WordPressConfig wordPressConfig, string route, string jsonData);
		RestSharp.RestResponse ExecutePut(WordPressConfig wordPressConfig, string route, string jsonData);
		RestSharp.RestResponse ExecuteDelete(WordPressConfig wordPressConfig, string route);
	}
}
