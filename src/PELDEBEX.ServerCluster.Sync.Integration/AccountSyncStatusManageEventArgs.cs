/*
 * Tells handlers that synchronization for one account, identified by its Id, is starting or
 * ending. The two flags are separate booleans set once in the constructor, and nothing ties them
 * together, so a sender may pass both true, both false, or one of each. Handlers must therefore
 * test each flag on its own rather than treat one as the negation of the other.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// 本地帐户同步状态管理事件参数。
    /// </summary>
    [Serializable]
    public class AccountSyncStatusManageEventArgs : EventArgs
    {
        private readonly Guid accountId;

        private readonly bool isStartSync;

        private readonly bool isEndSync;

        /// <summary>
        /// 初始化类AccountSyncStatusManageEventArgs的新实例。
        /// </summary>
        /// <param name="accountId">帐户Id。</param>
        /// <param name="isStartSync">是否开始同步。</param>
        /// <param name="isEndSync">是否结束同步。</param>
        public AccountSyncStatusManageEventArgs(Guid accountId, bool isStartSync, bool isEndSync)
        {
            // No argument is validated; all three values are stored exactly as passed.
            this.accountId = accountId;
            this.isStartSync = isStartSync;
            this.isEndSync = isEndSync;
        }

        /// <summary>
        /// 获取帐户Id。
        /// </summary>
        public Guid AccountId
        {
            get { return accountId; }
        }

        /// <summary>
        /// 获取是否开始同步。
        /// </summary>
        public bool IsStartSync
        {
            get { return isStartSync; }
        }

        /// <summary>
        /// 获取是否结束同步。
        /// </summary>
        public bool IsEndSync
        {
            get { return isEndSync; }
        }
    }
}
