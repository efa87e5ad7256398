/*
 * Sends GET, POST and DELETE requests to a REST API through an HttpClient taken from the injected
 * client service, retrying once with a refreshed client when the server answers 401 Unauthorized.
 * Each public method calls its private worker with forceRefresh false, and a worker that sees 401
 * calls itself with true. A second 401 then reaches EnsureSuccessResponse. GET and POST bodies are
 * read into the requested type.
 */
namespace PELDEBEX.ServerCluster.Module
{
  using System.Net;
  using System.Net.Http;
  using System.Threading.Tasks;

  using PELDEBEX.Utils.Web;

  /// <summary>
  /// Represent an JalneLixSms Rest Api service
  /// </summary>
  public class JalneLixSMSRestApiService : IJalneLixSMSRestApiService
  {
    /// <summary>
    /// The using blocks below dispose each client they receive, so GetHttpClient is called once per
    /// attempt.
    /// </summary>
    private readonly IJalneLixSMSHttpClientService _JalneLixSmsRestApiService;

    public JalneLixSMSRestApiService(IJalneLixSMSHttpClientService jalneLixSMSHttpClientService)
    {
      _JalneLixSmsRestApiService = jalneLixSMSHttpClientService;
    }

    /// <summary>
    /// Http get on the rest api
    /// </summary>
    public async Task<T> Get<T>(string url)
    {
      return await GetInternal<T>(url, false);
    }

    /// <summary>
    /// Http post on the rest api
    /// </summary>
    public async Task<TOutput> Post<TInput, TOutput>(string url, TInput input)
    {
      return await PostInternal<TInput, TOutput>(url, input, false);
    }

    /// <summary>
    /// Http delete on the rest api
    /// </summary>
    public async System.Threading.Tasks.Task Delete(string url)
    {
      await DeleteInternal(url, false);
    }

    private async Task<T> GetInternal<T>(string url, bool forceRefresh)
    {
      using (var httpClient = await _JalneLixSmsRestApiService.GetHttpClient(forceRefresh))
      {
        using (var response = await httpClient.GetAsync(url))
        {
          // The forceRefresh guard caps retries at one: a first 401 recurses with true, and a
          // repeated 401 skips this branch.
          if (response.StatusCode == HttpStatusCode.Unauthorized && !forceRefresh)
          {
            // The retry runs inside both using blocks, so the first client and response stay
            // undisposed until it finishes.
            return await GetInternal<T>(url, true);
          }

          response.EnsureSuccessResponse();

          return await response.Content.ReadAsAsync<T>();
        }
      }
    }

    private async Task<TOutput> PostInternal<TInput, TOutput>(string url, TInput input, bool forceRefresh)
    {
      using (var httpClient = await _JalneLixSmsRestApiService.GetHttpClient(forceRefresh))
      {
        using (var response = await httpClient.PostAsJsonAsync(url, input))
        {
          if (response.StatusCode == HttpStatusCode.Unauthorized && !forceRefresh)
          {
            return await PostInternal<TInput, TOutput>(url, input, true);
          }

          response.EnsureSuccessResponse();

          return await response.Content.ReadAsAsync<TOutput>();
        }
      }
    }

    private async System.Threading.Tasks.Task DeleteInternal(string url, bool forceRefresh)
    {
      using (var httpClient = await _JalneLixSmsRestApiService.GetHttpClient(forceRefresh))
      {
        using (var response = await httpClient.DeleteAsync(url))
        {
          // When a 401 triggers the retry, the 401 response is not checked; only the retry's
          // outcome reaches the caller.
          if (response.StatusCode == HttpStatusCode.Unauthorized && !forceRefresh)
          {
            await DeleteInternal(url, true);
          }
          else
          {
            response.EnsureSuccessResponse();
          }
        }
      }
    }
  }
}
