using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 获取JalneLixSMS授权后的HttpClient
    /// </summary>
    public class JalneLixSMSHttpClientService : IJalneLixSMSHttpClientService
    {
        private readonly IJalneLixSMSBaseAddressService _jalneLixSMSBaseAddressService;
        private readonly IJalneLixSMSAuthenticationService _jalneLixSMSAuthenticationService;
        private readonly IJalneLixSMSTokenService _jalneLixSMSTokenService;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jalneLixSMSBaseAddressService">JalneLixSMS BaseAddress服务</param>
        /// <param name="jalneLixSMSAuthenticationService">JalneLixSMS认证服务</param>
        /// <param name="jalneLixSMSTokenService">JalneLixSMS Token服务</param>
        public JalneLixSMSHttpClientService(IJalneLixSMSBaseAddressService jalneLixSMSBaseAddressService, IJalneLixSMSAuthenticationService jalneLixSMSAuthenticationService,
            IJalneLixSMSTokenService jalneLixSMSTokenService)
        {
            _jalneLixSMSBaseAddressService = jalneLixSMSBaseAddressService;
            _jalneLixSMSAuthenticationService = jalneLixSMSAuthenticationService;
            _jalneLixSMSTokenService = jalneLixSMSTokenService;
        }

        /// <summary>
        /// 获取JalneLixSMS授权后的HttpClient
        /// </summary>
        /// <param name="forceRefresh">强制刷新access token</param>
        /// <returns></returns>
        public async Task<HttpClient> GetHttpClient(bool forceRefresh = false)
        {
            // The caller owns the returned client and must dispose it; it is built before the
            // token is fetched, so a failure below disposes it before the error propagates.
            var httpClient = new HttpClient();
            try
            {
                httpClient.BaseAddress = new Uri(_jalneLixSMSBaseAddressService.BaseUrl);
                // The token service decides whether to reuse, refresh or log in; forceRefresh is
                // passed through so a caller can force a new token after the provider rejects the
                // current one.
                var token = await _jalneLixSMSTokenService.GetToken(forceRefresh);
                // A null token is turned into an explicit error here, since adding the header would
                // otherwise fail on the token's properties.
                if (token == null) throw new ApplicationException("获取西软授权后的HttpClient失败，token是null");
                _jalneLixSMSAuthenticationService.AddAuthenticationToHttpClient(httpClient, token.AccessToken);
                return httpClient;
            }
            catch
            {
                httpClient.Dispose();
                throw;
            }
        }
    }
}
