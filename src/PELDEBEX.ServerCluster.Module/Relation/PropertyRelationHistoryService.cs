using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// 属性关系历史表服务
    /// </summary>
    public class PropertyRelationHistoryService : ObjectHistoryService<PropertyRelationHistory>, IPropertyRelationHistoryService
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="propertyRelationHistoryDao">属性关系历史表</param>
        public PropertyRelationHistoryService(IPropertyRelationHistoryDao propertyRelationHistoryDao) : base(propertyRelationHistoryDao)
        {
        }
    }
}
