/*
 * Declares how access codes from third-party authorization servers reach a handler: the provider
 * interface picks a service by ThirdPartyProvider, and that service processes the code.
 */
using System;
using System.Collections.Generic;

#nullable enable

namespace PELDEBEX.Client.WebApp
{
    public interface IThirdPartyOauthServiceProvider
    {
        /// <summary>
        /// Returns the handler for the given provider type.
        /// </summary>
        IThirdPartyOauthService GetThirdPartyOauthService(ThirdPartyProvider thirdPartyProvider);
    }

    public interface IThirdPartyOauthService
    {
        /// <summary>
        /// 第三方服务提供商类型
        /// </summary>
        ThirdPartyProvider ThirdPartyProvider { get; }

        /// <summary>
        /// 处理第三方服务授权服务器返回的访问码
        /// </summary>
        System.Threading.Tasks.Task HandleAccessCode(Guid requestId, string accessCode, IDictionary<string, string>? extraData);
    }
}
