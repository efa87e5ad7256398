namespace PELDEBEX.ServerCluster.Permission {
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
    /// SystemUserPrincipalHistoryDao(系统用户)数据服务访问接口实现。
    /// </summary>
    public class SystemUserPrincipalHistoryDao : ObjectHistoryDao<SystemUserPrincipalHistory>, ISystemUserPrincipalHistoryDao {
    }
}
