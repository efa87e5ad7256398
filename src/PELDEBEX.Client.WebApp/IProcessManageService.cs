using System.Threading;

namespace PELDEBEX.Client.WebApp
{
    /// <summary>
    /// 提供流程服务
    /// </summary>
    public interface IProcessManageService
    {

        /// <summary>
        /// 结束进程
        /// </summary>
        void Stop();

        /// <summary>
        /// 获取程序结束Token
        /// </summary>
        CancellationToken Token { get; }
    }
}
