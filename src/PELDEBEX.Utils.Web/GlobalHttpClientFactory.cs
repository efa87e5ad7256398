/*
 * Process-wide IHttpClientFactory slot; null until some caller assigns it.
 */
using System.Net.Http;

namespace PELDEBEX.Utils.Web {
    public static class GlobalHttpClientFactory {
        public static IHttpClientFactory HttpClientFactory { get; set; }
    }
}
