/*
 * Manages roles through the generic object service so that a loaded role lists every privilege but
 * only granted ones are stored. Load pads the role with a Cancelled entry for each privilege it
 * lacks, and Save and Update strip those entries again. Each change notification also raises
 * BufferedEvent after the base handling.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public class RoleService : ObjectService<Role>, IRoleService
    {
        readonly IPrivilegeDao m_privilegeDao;

        public RoleService(IRoleDao roleDao, IPrivilegeDao privilegeDao)
            : base(roleDao)
        {
            m_privilegeDao = privilegeDao;
        }

        public override Role Load(Guid id)
        {
            Role role = base.Load(id);

            // Ids already on the role are skipped below, so nothing is added twice. With
            // privileges A, B and C stored and only A held, B and C are added as Cancelled.
            IList<Guid> privilegeIds = role.Privileges.Select(e => e.Privilege.Id).ToList();

            IQueryable<Privilege> queryPrivilege = m_privilegeDao.GetQuery();

            foreach (Privilege privilege in queryPrivilege.Where(e => !privilegeIds.Contains(e.Id)).ToList())
            {
                role.Privileges.Add(new RolePrivilege
                {
                    Privilege = privilege,
                    AccessLevel = AccessLevel.Cancelled
                });
            }

            return role;
        }

        public override Role Save(Role role)
        {
            // Removes the placeholders added by Load before the base persists the role.
            role.Privileges = role.Privileges.Where(e => e.AccessLevel != AccessLevel.Cancelled).ToList();

            return base.Save(role);
        }

        public override Role Update(Role role)
        {
            role.Privileges = role.Privileges.Where(e => e.AccessLevel != AccessLevel.Cancelled).ToList();

            return base.Update(role);
        }

        public override IList<Role> LoadAll()
        {
            IQueryable<Role> query = m_objectDao.GetQuery();

            // Roles with IsRemoved set are left out.
            return query.Where(e => !e.IsRemoved).ToList();
        }

        public event EventHandler BufferedEvent;

        void OnBufferedEvent()
        {
            BufferedEvent?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnChanged(ChangedEventArgs changedEventArgs)
        {
            base.OnChanged(changedEventArgs);

            OnBufferedEvent();
        }
    }
}
