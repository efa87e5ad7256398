using System;
using System.Threading.Tasks;

#nullable enable

namespace PELDEBEX.Client.WebApp
{
    /// <summary>
    /// 提供第三方授权服务器的访问码信息服务
    /// </summary>
    public interface IAccessCodeInfoStorageService
    {

        /// <summary>
        /// 获取第三方授权服务器的访问码信息
        /// </summary>
        /// <param name="requestId">单据id</param>
        Task<AccessCodeInfoResponse> GetAccessCodeInfo(Guid requestId);

        /// <summary>
        /// 設置第三方授权服务器的访问码信息
        /// </summary>
        /// <param name="requestId">单据id</param>
        /// <param name="tokenInfo">访问码信息</param>
        Task SetAccessCodeInfo(Guid requestId, AccessCodeInfo tokenInfo);

        /// <summary>
        /// 设置第三方授权服务器返回的错误
        /// </summary>
        Task SetError(Guid requestId, string errorInfo);

    }
}
