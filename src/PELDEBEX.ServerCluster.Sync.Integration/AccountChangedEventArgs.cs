/*
 * Carries one account and the kind of operation done on it to the handlers of an account-change
 * event. Both values are set once in the constructor and are read-only afterwards, and the class
 * is marked serializable so an instance can be serialized together with the account it holds.
 */
using System;

using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// 帐户变更事件参数。
    /// </summary>
    [Serializable]
    public class AccountChangedEventArgs : EventArgs
    {
        private readonly AccountBase account;

        private readonly OperationType operationType;

        /// <summary>
        /// 初始化类AccountChangedEventArgs的新实例。
        /// </summary>
        /// <param name="account">帐户。</param>
        /// <param name="operationType">操作类型。</param>
        public AccountChangedEventArgs(AccountBase account, OperationType operationType)
        {
            // The account reference is stored as given, with no null check, so a handler can
            // receive a null Account.
            this.account = account;
            this.operationType = operationType;
        }

        /// <summary>
        /// 获取帐户。
        /// </summary>
        public AccountBase Account
        {
            get { return account; }
        }

        /// <summary>
        /// 获取操作类型。
        /// </summary>
        public OperationType OperationType
        {
            get { return operationType; }
        }
    }
}
