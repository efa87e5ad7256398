/*
 * Wraps the generic save and update for system users with checks and password hashing. Save
 * requires at least one role, every entry of which must point to a role with a non-empty id, and
 * hashes the password before persisting. Update reconciles a detached user with the stored copy.
 * It keeps the stored hash and merges the role lists, and it rehashes only when a new plain
 * password is supplied.
 */
namespace PELDEBEX.ServerCluster.Permission {
	using System;
	using System.Linq;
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
    /// SystemUserDao(系统用户)数据服务访问接口实现。
    /// </summary>
    public class SystemUserDao : ObjectDao<SystemUser>, ISystemUserDao {
        /// <summary>
        /// 持久化实体(重写)。
        /// </summary>
        /// <param name="systemUser">实体。</param>
        /// <returns>实体。</returns>
        public override SystemUser Save(SystemUser systemUser) {
            if (systemUser == null) {
                throw new ArgumentNullException("systemUser");
            }

            if (systemUser.Roles == null || systemUser.Roles.Count == 0) {
                throw new ArgumentOutOfRangeException("systemUser", "用户角色集合存在无效数据");
            }

            // The null-conditional operator lets a null entry, an entry without a Role, and a Role
            // with an empty id all fail the same check.
            if (systemUser.Roles.Any(role => role?.Role == null || role.Role.Id == Guid.Empty)) {
                throw new ArgumentOutOfRangeException("systemUser", "用户角色集合存在无效数据");
            }

            // Hashing happens before the base save, so the record that is persisted already
            // carries the hash.
            systemUser.HashPassword();
            return base.Save(systemUser);
        }

        /// <summary>
        /// 更新实体(重写)。
        /// </summary>
        /// <param name="systemUser">实体。</param>
        /// <returns>实体。</returns>
        public override SystemUser Update(SystemUser systemUser) {
            if (systemUser == null) {
                throw new ArgumentNullException("systemUser");
            }

            SystemUser persist = this.Load(systemUser.Id);

            // For a detached instance, the loaded copy is evicted to avoid two objects with one id
            // in the session. Its hash is copied over so that an update without a new password
            // keeps the stored one.
            if (systemUser != persist) {
                this.Session.Evict(persist);
                systemUser.HashedPassword = persist.HashedPassword;
                systemUser.Roles = this.MergeList(systemUser.Roles, persist.Roles);
            }

            // Only a non-blank Password triggers rehashing. For example, null or "   " leaves the
            // hash carried over from the stored copy in place.
            if (!string.IsNullOrWhiteSpace(systemUser.Password)) 
                systemUser.HashPassword();

            return base.Update(systemUser);
        }
    }
}
