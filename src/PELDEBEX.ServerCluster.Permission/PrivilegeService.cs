/*
 * A Privilege object service that raises BufferedEvent after each change has gone through the base
 * OnChanged handling, so listeners learn of privilege changes.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    ///     权限服务。
    /// </summary>
    public class PrivilegeService : ObjectService<Privilege>, IPrivilegeService
    {
        #region Ctors

        /// <summary>
        ///     创建PrivilegeService的实例。
        /// </summary>
        /// <param name="privilegeDao">权限数据访问对象。</param>
        public PrivilegeService(IPrivilegeDao privilegeDao) : base(privilegeDao)
        {
        }

        #endregion

        protected override void OnChanged(ChangedEventArgs changedEventArgs)
        {
            // The base handling runs first, so subscribers see the change already processed.
            base.OnChanged(changedEventArgs);
            OnBufferedEvent();
        }

        #region Implementation of IBufferedEventSource
        public event EventHandler BufferedEvent;

        private void OnBufferedEvent()
        {
            // The null-conditional call makes raising safe with no subscribers; the sender is this
            // service and the arguments are empty.
            BufferedEvent?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
