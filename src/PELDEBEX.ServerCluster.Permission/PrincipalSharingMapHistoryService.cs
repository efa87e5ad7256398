using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    ///     共享映射历史服务。
    /// </summary>
    public class PrincipalSharingMapHistoryService : ObjectHistoryService<PrincipalSharingMapHistory>,
        IPrincipalSharingMapHistoryService
    {
        /// <summary>
        ///     创建PrincipalSharingMapHistoryService的实例。
        /// </summary>
        /// <param name="principalSharingMapHistoryDao">共享映射历史数据访问对象。</param>
        public PrincipalSharingMapHistoryService(
            IPrincipalSharingMapHistoryDao principalSharingMapHistoryDao) : base(principalSharingMapHistoryDao)
        {
        }
    }
}
