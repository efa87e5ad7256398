using Spring.Transaction.Interceptor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// 实体关系服务
    /// </summary>
    public class EntityRelationService : ObjectService<EntityRelation>, IEntityRelationService
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="entityRelationDao"></param>
        public EntityRelationService(IEntityRelationDao entityRelationDao)
            : base(entityRelationDao)
        {
        }

        /// <summary>
        /// 获取节点关系
        /// </summary>
        /// <returns></returns>
        public IList<EntityRelation> LoadAll(Expression<Func<EntityRelation, bool>> searchExpression)
        {
            // The filter is applied to the DAO query before ToList, so the whole match set is
            // loaded at once; a null expression is not guarded here.
            return m_objectDao.GetQuery().Where(searchExpression).ToList();
        }
    }
}
