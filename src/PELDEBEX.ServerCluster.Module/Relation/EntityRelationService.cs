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

        /// <summary>
        /// Stores a new relation.
        /// </summary>
        [Transaction]
        public EntityRelation Insert(EntityRelation entityRelation)
        {
            return m_objectDao.Save(entityRelation);
        }

        /// <summary>
        /// Stores a new relation for a caller that works on the raw database access; the relation goes through the
        /// service's own DAO, which keeps its types as numbers as all relation readers do.
        /// </summary>
        [Transaction]
        public Guid Insert(Database.Access access, EntityRelation entityRelation)
        {
            return Insert(entityRelation).Id;
        }

        /// <summary>
        /// Whether a live relation of this type joins the two entities, from left to right.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public bool Exists(EntityType leftType, Guid leftId, EntityType rightType, Guid rightId, EntityRelationType type)
        {
            return m_objectDao.GetQuery().Any(e => e.LeftType == leftType && e.LeftId == leftId && e.RightType == rightType
                && e.RightId == rightId && e.Type == type && !e.IsRemoved);
        }

        /// <summary>The right-hand ids of the live relations of this type from the left entity.</summary>
        [Transaction(ReadOnly = true)]
        public IList<Guid> ListAllIds(EntityType leftType, Guid leftId, EntityType rightType, EntityRelationType type)
        {
            return m_objectDao.GetQuery().Where(e => e.LeftType == leftType && e.LeftId == leftId && e.RightType == rightType
                && e.Type == type && !e.IsRemoved).Select(e => e.RightId).ToList();
        }
    }
}
