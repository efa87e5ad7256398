/*
 * Fetches the service's phone numbers by sending a GET to "/numbers" through the injected REST API
 * service.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 信付通电话号码服务类
    /// </summary>
    public class JalneLixSMSPhoneNumberService : IJalneLixSMSPhoneNumberService
    {
        /// <summary>
        /// 信付通RESTful API服务
        /// </summary>
        private readonly IJalneLixSMSRestApiService _jalneLixSMSRestApiService;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="jalneLixSMSRestApiService">信付通RESTful API服务</param>
        public JalneLixSMSPhoneNumberService(IJalneLixSMSRestApiService jalneLixSMSRestApiService)
        {
            _jalneLixSMSRestApiService = jalneLixSMSRestApiService;
        }

        /// <summary>
        /// 加载信付通服务号码列表
        /// </summary>
        public async Task<IList<string>> LoadAll()
        {
            // The typed Get deserializes the reply into a string list; nothing is cached, so every
            // call makes a new request.
            return await _jalneLixSMSRestApiService.Get<IList<string>>("/numbers");
        }
    }
}
