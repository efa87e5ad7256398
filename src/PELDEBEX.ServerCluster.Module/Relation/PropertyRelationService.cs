using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// 属性关系服务
    /// </summary>
    public class PropertyRelationService : ObjectService<PropertyRelation>, IPropertyRelationService
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="propertyRelationDao">属性和关联关系</param>
        public PropertyRelationService(IPropertyRelationDao propertyRelationDao) : base(propertyRelationDao)
        {
        }

    }
}
