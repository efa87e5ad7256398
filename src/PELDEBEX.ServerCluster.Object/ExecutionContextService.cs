/*
 * Carries the caller's client id, user id and their role ids through ContextHeader under four
 * fixed string keys. GetExecutionContext reads those keys into a new ExecutionContext and
 * SetExecutionContext writes the same keys, so the key strings in both methods must stay
 * identical.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// 上下文的服务。
    /// </summary>
    public class ExecutionContextService : IExecutionContextService
    {
        public ExecutionContext GetExecutionContext()
        {
            return new ExecutionContext
            {
                ClientId = ContextHeader.GetHeader<Guid>("ClientId"),
                UserId = ContextHeader.GetHeader<Guid>("UserId"),
                ClientRoleIds = ContextHeader.GetHeader<IList<Guid>>("ClientRoleIds"),
                UserRoleIds = ContextHeader.GetHeader<IList<Guid>>("UserRoleIds")
            };
        }
        public void SetExecutionContext(ExecutionContext executionContext)
        {
            // A null context changes nothing, so headers set earlier stay in place rather than
            // being cleared.
            if (executionContext != null)
            {
                ContextHeader.AddHeader("ClientId", executionContext.ClientId);
                ContextHeader.AddHeader("UserId", executionContext.UserId);
                ContextHeader.AddHeader("ClientRoleIds", executionContext.ClientRoleIds);
                ContextHeader.AddHeader("UserRoleIds", executionContext.UserRoleIds);
            }
        }
    }
}
