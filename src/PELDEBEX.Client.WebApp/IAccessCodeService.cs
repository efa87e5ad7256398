using System;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable enable

namespace PELDEBEX.Client.WebApp
{
    /// <summary>
    /// 提供访问码处理服务
    /// </summary>
    public interface IAccessCodeService
    {
        /// <summary>
        /// 处理访问码
        /// </summary>
        Task HandleAccessCode(Guid requestId, ThirdPartyProvider thirdPartyProvider, string accessCode, IDictionary<string, string>? extraData);

        /// <summary>
        /// 处理第三方授权服务器报错
        /// </summary>
        Task HandleError(Guid requestId, ThirdPartyProvider thirdPartyProvider, string errorMessage);
    }
}
