/*
 * Carries a token Id and the operation done on that token to the handlers of a token-change event;
 * both values are set once in the constructor and are read-only afterwards.
 */
using System;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// Token变更事件参数。
    /// </summary>
    [Serializable]
    public class TokenChangedEventArgs : EventArgs
    {
        private readonly Guid tokenId;

        private readonly OperationType operationType;

        /// <summary>
        /// 初始化类TokenChangedEventArgs的新实例。
        /// </summary>
        /// <param name="tokenId">TokenId。</param>
        /// <param name="operationType">操作类型。</param>
        public TokenChangedEventArgs(Guid tokenId, OperationType operationType)
        {
            // Only the Id is kept, not a token object, and neither value is validated.
            this.tokenId = tokenId;
            this.operationType = operationType;
        }

        /// <summary>
        /// 获取TokenId。
        /// </summary>
        public Guid TokenId
        {
            get { return tokenId; }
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
