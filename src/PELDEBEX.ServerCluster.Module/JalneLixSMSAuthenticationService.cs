/*
 * Obtains and renews bearer tokens for a remote HTTP API whose base address comes from the
 * injected address service. Login posts the account and password to the "token" path.
 * GetAccessToken hands back the given token unchanged while its access token is still valid;
 * otherwise it posts the refresh token to "refreshToken" and returns the new token.
 * AddAuthenticationToHttpClient then sets an access token as the Bearer value of a client's
 * Authorization header. Login and RefreshToken each build and dispose their own HttpClient.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using PELDEBEX.Utils.Json;
using System.Net.Http.Headers;
using System.IdentityModel.Tokens.Jwt;
using PELDEBEX.Utils.Web;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// JalneLixSMS认证服务
    /// </summary>
    public class JalneLixSMSAuthenticationService : IJalneLixSMSAuthenticationService
    {
        private IJalneLixSMSBaseAddressService _jalneLixSMSBaseAddressService;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jalneLixSMSBaseAddressService">JalneLixSMS BaseAddress服务</param>
        public JalneLixSMSAuthenticationService(IJalneLixSMSBaseAddressService jalneLixSMSBaseAddressService)
        {
            _jalneLixSMSBaseAddressService = jalneLixSMSBaseAddressService;
        }

        /// <summary>
        /// 登陆获取Token
        /// </summary>
        /// <param name="accessKey">授权账户</param>
        /// <param name="accessSecret">授权密钥</param>
        /// <returns></returns>
        public async Task<JalneLixSMSToken> Login(string accessKey, string accessSecret)
        {
            using (var httpClient = new HttpClient())
            {
                httpClient.BaseAddress = new Uri(_jalneLixSMSBaseAddressService.BaseUrl);
                var postData = new Dictionary<string, string>()
                {
                    { "account", accessKey },
                    { "password", accessSecret },
                };
                // The dictionary is sent as a JSON object body, and the body is read only after
                // EnsureSuccessResponse has checked the response.
                using (var response = await httpClient.PostAsJsonAsync("token", postData))
                {
                    response.EnsureSuccessResponse();
                    var jsonString = await response.Content.ReadAsStringAsync();
                    return jsonString.FromJson<JalneLixSMSToken>();
                }
            }
        }

        /// <summary>
        /// 获取当前请求可用的Token
        /// </summary>
        /// <param name="token">http接口访问token</param>
        /// <param name="forceRefresh">强制刷新access token</param>
        /// <returns></returns>
        public async Task<JalneLixSMSToken> GetAccessToken(JalneLixSMSToken token, bool forceRefresh)
        {
            // A token passes through untouched only when the refresh is not forced and its access
            // token decodes with an expiry more than a minute away. A null token gets past this
            // line because IsAccessTokenValid then receives null.
            if (!forceRefresh && IsAccessTokenValid(token?.AccessToken)) return token;
            // A refresh needs a refresh token, so a null token, or one that has none, raises an
            // ApplicationException.
            if (string.IsNullOrWhiteSpace(token?.RefreshToken)) throw new ApplicationException("使用Token之前需要先登陆");
            return await RefreshToken(token.RefreshToken);
        }

        /// <summary>
        /// 添加认证头
        /// </summary>
        /// <param name="httpClient">HttpClient对象</param>
        /// <param name="accessToken">WebApi访问Token</param>
        public void AddAuthenticationToHttpClient(HttpClient httpClient, string accessToken)
        {
            if (httpClient == null) throw new ArgumentNullException(nameof(httpClient));
            // A blank access token that is not null also raises ArgumentNullException.
            if (string.IsNullOrWhiteSpace(accessToken)) throw new ArgumentNullException(nameof(accessToken));
            // This replaces any earlier Authorization value and applies to every later request
            // sent through this client.
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
        }

        #region private methods

        private bool IsAccessTokenValid(string accessToken)
        {
            if (string.IsNullOrWhiteSpace(accessToken)) return false;
            // The token is only decoded to read its expiry. Any string that fails to decode lands
            // in the catch, counts as invalid, and so leads the caller to refresh.
            try
            {
                var jwtToken = new JwtSecurityToken(accessToken);
                // Example: with ValidTo at 12:00:00 UTC, the token counts as expired once UtcNow
                // passes 11:59:00.
                var accessValidDate = jwtToken.ValidTo.AddMinutes(-1); //提前一分钟过期
                if (DateTime.UtcNow > accessValidDate) return false;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        private async Task<JalneLixSMSToken> RefreshToken(string refreshToken)
        {
            using (var httpClient = new HttpClient())
            {
                httpClient.BaseAddress = new Uri(_jalneLixSMSBaseAddressService.BaseUrl);
                // The base URL must end in a slash, as the default one does, so that this relative
                // path is appended to it and does not replace its last segment.
                using (var response = await httpClient.PostAsJsonAsync("refreshToken", refreshToken))
                {
                    response.EnsureSuccessResponse();
                    return await response.Content.ReadAsAsync<JalneLixSMSToken>();
                }
            }
        }

        #endregion
    }
}
