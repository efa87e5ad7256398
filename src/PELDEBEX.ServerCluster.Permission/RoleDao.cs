/*
 * Overrides the generic role update so an incoming detached role takes the place of the copy
 * loaded in the session, with its privilege list merged against the stored one before the base
 * update runs.
 */
namespace PELDEBEX.ServerCluster.Permission {
	using System;
	using System.Linq.Expressions;
	using NHibernate;
	using NHibernate.Linq;
	using PELDEBEX.ServerCluster.Permission;
	using PELDEBEX.ServerCluster.Object;
	using Spring.Data;
	using Spring.Data.NHibernate;
	using Spring.Data.NHibernate.Support;
	using PELDEBEX.Utils;

    
    /// <summary>
    /// RoleDao(角色)数据服务访问接口实现。
    /// </summary>
    public class RoleDao : ObjectDao<Role>, IRoleDao {
        /// <summary>
        /// 更新实体(重写)。
        /// </summary>
        /// <param name="obj">实体。</param>
        /// <returns>实体。</returns>
        public override Role Update(Role obj) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }

            // An empty id is rejected before Load, so no lookup is attempted for a role that was
            // never given an identity.
            if (obj.Id == Guid.Empty) {
                throw new ArgumentOutOfRangeException("obj", "角色为无效的标识");
            }

            Role persist = this.Load(obj.Id);

            // When Load returns a different instance, the loaded copy is evicted so the session
            // does not end up holding two objects with the same id during the update. Its stored
            // privileges are then merged into the incoming list.
            if (obj != persist) {
                this.Session.Evict(persist);
                obj.Privileges = this.MergeList(obj.Privileges, persist.Privileges);
            }

            return base.Update(obj);
        }
    }
}
