using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// 仓库关系历史表服务
    /// </summary>
    public class ItemRelationHistoryService : ObjectHistoryService<ItemRelationHistory>, IItemRelationHistoryService
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="itemRelationHistoryDao">仓库关系历史表</param>
        public ItemRelationHistoryService(IItemRelationHistoryDao itemRelationHistoryDao) : base(itemRelationHistoryDao)
        {
        }
    }
}
