/*
 * Guards the generic save for system user settings. Null is rejected, and so is an empty Guid id,
 * so the caller must assign the id before saving, and only then does the base save run.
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
    /// SystemUserConfigDao(系统用户设置)数据服务访问接口实现。
    /// </summary>
    public class SystemUserConfigDao : ObjectDao<SystemUserConfig>, ISystemUserConfigDao {
        /// <summary>
        /// 持久化实体(重写)。
        /// </summary>
        /// <param name="obj">实体。</param>
        /// <returns>实体。</returns>
        public override SystemUserConfig Save(SystemUserConfig obj) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }

            // An empty id raises ArgumentOutOfRangeException before anything reaches the base
            // save, so no record is written with Guid.Empty.
            if (obj.Id == Guid.Empty) {
                throw new ArgumentOutOfRangeException("obj", "系统用户设置为无效的标识");
            }

            return base.Save(obj);
        }
    }
}
