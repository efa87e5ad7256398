using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// 仓库关系服务
    /// </summary>
    public class ItemRelationService : ObjectService<ItemRelation>, IItemRelationService
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="itemRelationDao">仓库和关联关系</param>
        public ItemRelationService(IItemRelationDao itemRelationDao) : base(itemRelationDao)
        {
        }
    }
}
