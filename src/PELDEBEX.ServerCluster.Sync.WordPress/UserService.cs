using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Client
{
	/// <summary>
	/// The system user service that the WordPress sync, its config service and its user service call.
	/// </summary>
	public interface IUserService
	{
		IList<SystemUser> LoadAll(bool includeRemoved);
		SystemUser Save(SystemUser systemUser);
		SystemUser Update(SystemUser systemUser);
		SystemUser GetFirstAdminUser();
	}
}

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// IUserService over the permission layer's system users; an administrator holds the admin role.
	/// </summary>
	public class UserService : Client.IUserService
	{
		private readonly ISystemUserService m_systemUserService;

		public UserService(ISystemUserService systemUserService)
		{
			m_systemUserService = systemUserService;
		}

		public IList<SystemUser> LoadAll(bool includeRemoved) =>
			m_systemUserService.LoadAll().Where(e => includeRemoved || !e.IsRemoved).ToList();

		public SystemUser Save(SystemUser systemUser) => m_systemUserService.Save(systemUser);

		public SystemUser Update(SystemUser systemUser) => m_systemUserService.Update(systemUser);

		public SystemUser GetFirstAdminUser() =>
			LoadAll(false).FirstOrDefault(e => e.RoleId == Object.Constants.AdminRolerId);
	}
}
