/*
 * Manages Team entities on top of the generic ObjectService. It adds a lookup of the teams a
 * system user belongs to, and refuses to delete system teams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Permission
{
	public class TeamService : Object.ObjectService<Team>, ITeamService
	{
		private readonly ITeamUserDao m_teamUserDao;

		public TeamService(ITeamDao teamDao, ITeamUserDao teamUserDao)
			: base(teamDao)
		{
			m_teamUserDao = teamUserDao;
		}

		public IList<Team> LoadBySystemUser(Guid systemUserId)
		{
			// Inner-joins team-user links to teams on TeamId = Id and keeps the given user's rows.
			// A user with no links gets an empty list, and duplicate links repeat a team.
			return m_teamUserDao.GetQuery().Join(m_objectDao.GetQuery(), tu => tu.TeamId, t => t.Id, (tu, t) => new { tu, t }).Where(a => a.tu.SystemUserId == systemUserId).Select(a => a.t).ToList();
		}

		public override void Delete(Team team)
		{
			// System teams throw AccessDeniedException before base.Delete runs, so nothing is
			// removed for them.
			if (team.IsSystem)
			{
				throw new AccessDeniedException("系统虚拟团队无法删除");
			}
			base.Delete(team);
		}
	}
}
