using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    ///     共享对象历史服务。
    /// </summary>
    public class PrincipalObjectSharingHistoryService : ObjectHistoryService<PrincipalObjectSharingHistory>,
        IPrincipalObjectSharingHistoryService
    {
        /// <summary>
        ///     创建PrincipalObjectSharingHistoryService的实例。
        /// </summary>
        /// <param name="principalObjectSharingHistoryDao">共享对象历史数据访问对象。</param>
        public PrincipalObjectSharingHistoryService(
            IPrincipalObjectSharingHistoryDao principalObjectSharingHistoryDao) : base(
            principalObjectSharingHistoryDao)
        {
        }
    }
}
