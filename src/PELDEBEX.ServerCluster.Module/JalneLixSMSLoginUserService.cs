/*
 * Reads the stored setting through the setting service and returns its access key and secret as a
 * tuple.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// JalneLixSMS登陆用户服务
    /// </summary>
    public class JalneLixSMSLoginUserService : IJalneLixSMSLoginUserService
    {
        private readonly IJalneLixSMSSettingService _jalneLixSMSSettingService;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jalneLixSMSSettingService">JalneLixSMS配置服务</param>
        public JalneLixSMSLoginUserService(IJalneLixSMSSettingService jalneLixSMSSettingService)
        {
            _jalneLixSMSSettingService = jalneLixSMSSettingService;
        }

        /// <summary>
        /// 获取登陆用户的授权信息
        /// </summary>
        /// <returns></returns>
        public async Task<(string accessKey, string accessSecret)> GetAuthInfo()
        {
            var setting = await _jalneLixSMSSettingService.Get();
            // When no setting is stored, callers get (null, null) instead of an exception.
            if (setting == null) return (null, null);
            return (setting.AccessKey, setting.AccessSecret);
        }
    }
}
