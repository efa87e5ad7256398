using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    ///     共享关系历史服务。
    /// </summary>
    public class PrincipalRelationSharingHistoryService : ObjectHistoryService<PrincipalRelationSharingHistory>,
        IPrincipalRelationSharingHistoryService
    {
        /// <summary>
        ///     创建PrincipalRelationSharingHistoryService的实例。
        /// </summary>
        /// <param name="principalRelationSharingHistoryDao">共享关系历史数据访问对象。</param>
        public PrincipalRelationSharingHistoryService(
            IPrincipalRelationSharingHistoryDao principalRelationSharingHistoryDao) : base(
            principalRelationSharingHistoryDao)
        {
        }
    }
}
