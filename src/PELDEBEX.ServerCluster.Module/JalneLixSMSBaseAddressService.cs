using Microsoft.Extensions.Configuration;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// JalneLixSMS BaseAddress服务
    /// </summary>
    public class JalneLixSMSBaseAddressService : IJalneLixSMSBaseAddressService
    {
        private readonly string _baseUrl;
        private readonly IConfiguration _configuration;

        /// <summary>
        /// 请求基础地址
        /// </summary>
        public string BaseUrl => _configuration?["JalneLixSMS:BaseUrl"] ?? _baseUrl;

        /// <summary>
        /// 构造函数
        /// </summary>
        public JalneLixSMSBaseAddressService()
        {
            // Relative paths such as "token" resolve under this address only because it ends with
            // a slash; without it the last segment would be replaced.
            _baseUrl = "https://gateway.zalvatia.com/api/v1/";
        }

        /// <summary>
        /// The setting JalneLixSMS:BaseUrl of the server, where given, in place of the address above.
        /// </summary>
        public JalneLixSMSBaseAddressService(IConfiguration configuration) : this()
        {
            _configuration = configuration;
        }
    }
}
