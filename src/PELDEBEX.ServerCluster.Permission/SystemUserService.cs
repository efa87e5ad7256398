/*
 * Manages system users through the generic object service and stores each user's config as a
 * separate record under the same Id. Save requires a config and writes the user before the config.
 * Update checks the role entries and can also write the config. Change notifications raise
 * BufferedEvent after the base handling.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
#pragma warning disable 168
namespace PELDEBEX.ServerCluster.Permission
{
    public class SystemUserService : ObjectService<SystemUser>, ISystemUserService
    {
        readonly ISystemUserConfigDao m_systemUserConfigDao;

        public SystemUserService(IObjectDao systemUserDao, ISystemUserConfigDao systemUserConfigDao)
            : base(systemUserDao)
        {
            m_systemUserConfigDao = systemUserConfigDao;
        }

        /// <summary>
        /// Counts every stored user, including removed and disabled ones, unlike GetByName.
        /// </summary>
        public int GetCount()
        {
            return m_objectDao.GetQuery().Count();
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

        public override SystemUser Save(SystemUser systemUser)
        {
            if (systemUser == null)
            {
                throw new ArgumentNullException(nameof(systemUser));
            }
            if (systemUser.Config == null)
            {
                throw new ArgumentOutOfRangeException(nameof(systemUser), "必须指定用户配置！");
            }

            SystemUser result = base.Save(systemUser);

            SystemUserConfig systemUserConfig = systemUser.Config;
            // The config reuses the Id assigned by the base save, so the user must be saved first.
            systemUserConfig.Id = result.Id;
            result.Config = m_systemUserConfigDao.Save(systemUserConfig);

            return result;
        }

        public SystemUser GetByName(string username)
        {
            IQueryable<SystemUser> query = m_objectDao.GetQuery();

            // Returns null when no enabled, unremoved user has the name, and SingleOrDefault
            // throws if two such users do.
            return query.SingleOrDefault(e => e.Username == username && e.IsEnabled && !e.IsRemoved);
        }

        /// <summary>
        /// This is an overload rather than an override, so its checks run only when it is called
        /// through this type, not through the base class.
        /// </summary>
        public SystemUser Update(SystemUser systemUser, bool updateConfig = false)
        {
            if (systemUser == null)
            {
                throw new ArgumentNullException(nameof(systemUser));
            }
            if (systemUser.Roles == null || systemUser.Roles.Count == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(systemUser), "必须指定角色！");
            }
            if (systemUser.Roles.Any(role => role?.Role == null || role.Role.Id == Guid.Empty))
            {
                throw new ArgumentOutOfRangeException(nameof(systemUser), "每个角色必须指定ID！");
            }
            if (updateConfig)
            {
                m_systemUserConfigDao.Update(systemUser.Config);
            }

            return base.Update(systemUser);
        }
    }
}
