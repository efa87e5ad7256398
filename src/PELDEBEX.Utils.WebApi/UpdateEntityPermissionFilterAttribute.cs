/*
 * Entity permission filter for update actions. Before the action it reads one bound action
 * argument and asks a service implementing IUpdateAuthorizationCheckService whether the entity
 * type and access right allow it; nothing is checked afterwards.
 */
using Microsoft.AspNetCore.Mvc.Filters;

namespace PELDEBEX.Utils.WebApi
{
    /// <summary>
    /// Update动作实体权限检查Filter
    /// </summary>
    public partial class UpdateEntityPermissionFilterAttribute : EntityPermissionFilterAttribute
    {
        private readonly string m_actionArgumentName;

        protected override bool OnActionExecuting(IAuthorizationCheckService authorizationCheckService, ActionExecutingContext context)
        {
            var updateAuthorizationCheckService = GetUpdateAuthorizationCheckService(authorizationCheckService);
            // The key must name a bound action parameter. A missing argument throws instead of
            // denying, so the request fails with an exception rather than a 403.
            if (context.ActionArguments.TryGetValue(m_actionArgumentName, out var value))
            {
                return updateAuthorizationCheckService.OnActionExecuting(m_entityType, m_accessRight, value);
            }
            else
            {
                throw new System.ApplicationException(nameof(context.ActionArguments) + " doesnot contain the key '" + m_actionArgumentName + "'");
            }
        }

        /// <summary>
        /// Always true, so the result of an update is never replaced.
        /// </summary>
        protected override bool OnActionExecuted(IAuthorizationCheckService authorizationCheckService, ActionExecutedContext context)
        {
            return true;
        }

        private IUpdateAuthorizationCheckService GetUpdateAuthorizationCheckService(IAuthorizationCheckService authorizationCheckService)
        {
            if (authorizationCheckService is IUpdateAuthorizationCheckService updateAuthorizationCheckService)
            {
                return updateAuthorizationCheckService;
            }
            else
            {
                throw new System.ApplicationException("当前的AuthorizationCheckserivce不是" + nameof(IUpdateAuthorizationCheckService));
            }
        }

    }
}
