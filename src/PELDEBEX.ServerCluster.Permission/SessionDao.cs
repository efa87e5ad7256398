/*
 * Answers whether a user is online by looking for session rows that carry that user's id.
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
    /// SessionDao(基表会话管理)数据服务访问接口实现。
    /// </summary>
    public class SessionDao : ObjectDao<Session>, ISessionDao {
        /// <summary>
        /// 用户是否在线。
        /// </summary>
        /// <param name="userId">用户标识。</param>
        /// <returns>用户是否在线。</returns>
        public bool IsOnline(Guid userId) {
            // Any count above zero means online. For example, two sessions for the same user give
            // 2 and return true, and no rows give 0 and return false.
            return this.GetQuery().Where(s => s.UserId == userId).Count() > 0;
        }
    }
}
