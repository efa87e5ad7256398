using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
	/// <summary>
	/// A change of a PrincipalObjectSharing: the record as it was, with the id of the PrincipalObjectSharing and what was done to it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class PrincipalObjectSharingHistory : PrincipalObjectSharing, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId { get; set; }

		[DataMember]
		public AccessOperation Operation { get; set; }
	}

	/// <summary>
	/// A change of a PrincipalRelationSharing: the record as it was, with the id of the PrincipalRelationSharing and what was done to it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class PrincipalRelationSharingHistory : PrincipalRelationSharing, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId { get; set; }

		[DataMember]
		public AccessOperation Operation { get; set; }
	}

	/// <summary>
	/// A change of a PrincipalSharingMap: the record as it was, with the id of the PrincipalSharingMap and what was done to it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class PrincipalSharingMapHistory : PrincipalSharingMap, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId { get; set; }

		[DataMember]
		public AccessOperation Operation { get; set; }
	}

	/// <summary>
	/// A change of a Privilege: the record as it was, with the id of the Privilege and what was done to it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class PrivilegeHistory : Privilege, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId { get; set; }

		[DataMember]
		public AccessOperation Operation { get; set; }
	}

	/// <summary>
	/// A change of a SystemUserConfig: the record as it was, with the id of the SystemUserConfig and what was done to it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class SystemUserConfigHistory : SystemUserConfig, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId { get; set; }

		[DataMember]
		public AccessOperation Operation { get; set; }
	}

	/// <summary>
	/// A change of a SystemUser: the record as it was, with the id of the SystemUser and what was done to it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class SystemUserHistory : SystemUser, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId { get; set; }

		[DataMember]
		public AccessOperation Operation { get; set; }
	}

	/// <summary>
	/// A change of a SystemUserPrincipal: the record as it was, with the id of the SystemUserPrincipal and what was done to it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class SystemUserPrincipalHistory : SystemUserPrincipal, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId { get; set; }

		[DataMember]
		public AccessOperation Operation { get; set; }
	}

	/// <summary>
	/// A change of a SystemUserRole: the record as it was, with the id of the SystemUserRole and what was done to it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class SystemUserRoleHistory : SystemUserRole, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId { get; set; }

		[DataMember]
		public AccessOperation Operation { get; set; }
	}

	/// <summary>
	/// A change of a Team: the record as it was, with the id of the Team and what was done to it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TeamHistory : Team, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId { get; set; }

		[DataMember]
		public AccessOperation Operation { get; set; }
	}

	/// <summary>
	/// A change of a TeamUser: the record as it was, with the id of the TeamUser and what was done to it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TeamUserHistory : TeamUser, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId { get; set; }

		[DataMember]
		public AccessOperation Operation { get; set; }
	}

	/// <summary>
	/// A change of a UserGroup: the record as it was, with the id of the UserGroup and what was done to it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class UserGroupHistory : UserGroup, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId { get; set; }

		[DataMember]
		public AccessOperation Operation { get; set; }
	}

	public interface IPrivilegeDao : IObjectDao<Privilege>
	{
	}

	public interface IRoleDao : IObjectDao<Role>
	{
	}

	public interface IRolePrivilegeDao : IObjectDao<RolePrivilege>
	{
	}

	public interface ISystemUserConfigDao : IObjectDao<SystemUserConfig>
	{
	}

	public interface ISystemUserDao : IObjectDao<SystemUser>
	{
	}

	public interface ITeamDao : IObjectDao<Team>
	{
	}

	public interface ITeamUserDao : IObjectDao<TeamUser>
	{
	}

	public interface IUserGroupDao : IObjectDao<UserGroup>
	{
	}

	public interface IPrincipalObjectSharingHistoryDao : IObjectHistoryDao<PrincipalObjectSharingHistory>
	{
	}

	public interface IPrincipalObjectSharingHistoryService : IObjectHistoryService<PrincipalObjectSharingHistory>
	{
	}

	public interface IPrincipalRelationSharingHistoryDao : IObjectHistoryDao<PrincipalRelationSharingHistory>
	{
	}

	public interface IPrincipalRelationSharingHistoryService : IObjectHistoryService<PrincipalRelationSharingHistory>
	{
	}

	public interface IPrincipalSharingMapHistoryDao : IObjectHistoryDao<PrincipalSharingMapHistory>
	{
	}

	public interface IPrincipalSharingMapHistoryService : IObjectHistoryService<PrincipalSharingMapHistory>
	{
	}

	public interface IPrivilegeHistoryDao : IObjectHistoryDao<PrivilegeHistory>
	{
	}

	public interface IPrivilegeHistoryService : IObjectHistoryService<PrivilegeHistory>
	{
	}

	public interface IRoleHistoryDao : IObjectHistoryDao<RoleHistory>
	{
	}

	public interface IRoleHistoryService : IObjectHistoryService<RoleHistory>
	{
	}

	public interface IRolePrivilegeHistoryDao : IObjectHistoryDao<RolePrivilegeHistory>
	{
	}

	public interface IRolePrivilegeHistoryService : IObjectHistoryService<RolePrivilegeHistory>
	{
	}

	public interface ISystemUserConfigHistoryDao : IObjectHistoryDao<SystemUserConfigHistory>
	{
	}

	public interface ISystemUserConfigHistoryService : IObjectHistoryService<SystemUserConfigHistory>
	{
	}

	public interface ISystemUserHistoryDao : IObjectHistoryDao<SystemUserHistory>
	{
	}

	public interface ISystemUserHistoryService : IObjectHistoryService<SystemUserHistory>
	{
	}

	public interface ISystemUserPrincipalHistoryDao : IObjectHistoryDao<SystemUserPrincipalHistory>
	{
	}

	public interface ISystemUserPrincipalHistoryService : IObjectHistoryService<SystemUserPrincipalHistory>
	{
	}

	public interface ISystemUserRoleHistoryDao : IObjectHistoryDao<SystemUserRoleHistory>
	{
	}

	public interface ISystemUserRoleHistoryService : IObjectHistoryService<SystemUserRoleHistory>
	{
	}

	public interface ITeamHistoryDao : IObjectHistoryDao<TeamHistory>
	{
	}

	public interface ITeamHistoryService : IObjectHistoryService<TeamHistory>
	{
	}

	public interface ITeamUserHistoryDao : IObjectHistoryDao<TeamUserHistory>
	{
	}

	public interface ITeamUserHistoryService : IObjectHistoryService<TeamUserHistory>
	{
	}

	public interface IUserGroupHistoryDao : IObjectHistoryDao<UserGroupHistory>
	{
	}

	public interface IUserGroupHistoryService : IObjectHistoryService<UserGroupHistory>
	{
	}

	public interface IUserGroupService : IObjectService<UserGroup>
	{
	}

	public interface IJalneLixUserAccountService : IUserAccountServiceBase
	{
	}

	public interface IDrataLorUserAccountService : IUserAccountServiceBase
	{
	}
}
