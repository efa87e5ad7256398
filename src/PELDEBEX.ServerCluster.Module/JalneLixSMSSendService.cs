/*
 * Sends an SMS by posting the request to "/messages" through the injected REST API service. Before
 * sending, it logs the request together with the operator login id read from the context header.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Reflection;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 信付通发送服务类
    /// </summary>
    public class JalneLixSMSSendService : IJalneLixSMSSendService
    {
        /// <summary>
        /// Static and shared by all instances; the category is this class, found via reflection.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// 信付通RESTful API服务
        /// </summary>
        private readonly IJalneLixSMSRestApiService _jalneLixSMSRestApiService;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="jalneLixSMSRestApiService">信付通RESTful API服务</param>
        public JalneLixSMSSendService(IJalneLixSMSRestApiService jalneLixSMSRestApiService)
        {
            _jalneLixSMSRestApiService = jalneLixSMSRestApiService;
        }

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="jalneLixSMSSendRequest">信付通发送短信请求</param>
        public async Task<JalneLixSMSSendResponse> Send(JalneLixSMSSendRequest jalneLixSMSSendRequest)
        {
            // The header is read as a Guid and used only in the log entry below, not sent to the
            // API.
            var operatorLoginId = ContextHeader.GetHeader<Guid>("operatorLoginId");
            Logger.LogInformation("发送信付通短信：{operatorLoginId}；{jalneLixSMSSendRequest}", operatorLoginId, jalneLixSMSSendRequest);

            var uri = "/messages";

            // Returns the REST service's typed response without checking or changing it.
            return await _jalneLixSMSRestApiService.Post<JalneLixSMSSendRequest, JalneLixSMSSendResponse>(uri, jalneLixSMSSendRequest);
        }
    }
}
