/*
 * Generic ObjectService for UserGroup entities, with a sorted LoadAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Permission
{
	public class UserGroupService : Object.ObjectService<UserGroup>, IUserGroupService
	{
		public UserGroupService(IUserGroupDao userGroupDao) : base(userGroupDao)
		{
		}

		/// <summary>
		/// Returns every group ordered ascending by OrderIndex, so callers get groups in that
		/// order.
		/// </summary>
		public override IList<UserGroup> LoadAll()
		{
			return m_objectDao.GetQuery().OrderBy(userGroup => userGroup.OrderIndex).ToList();
		}
	}
}
