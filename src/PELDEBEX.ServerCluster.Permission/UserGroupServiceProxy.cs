/*
 * Builds on the generic ObjectServiceProxy, pairing a user-group service with an
 * IObjectMessageService, and exposes the pair as IUserGroupService.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
	public class UserGroupServiceProxy : Object.ObjectServiceProxy<UserGroup, IUserGroupService, IObjectMessageService>, IUserGroupService
	{
		public UserGroupServiceProxy(IUserGroupService userGroupService, IObjectMessageService objectMessageService) : base(userGroupService, objectMessageService)
		{
		}
	}
}
