/*
 * Entity permission filter for read actions. Nothing is checked before the action; afterwards the
 * value the action returned is checked through a service that must implement
 * IGetAuthorizationCheckService.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace PELDEBEX.Utils.WebApi
{
    /// <summary>
    /// Get动作实体权限检查Filter
    /// </summary>
    public partial class GetEntityPermissionFilterAttribute : EntityPermissionFilterAttribute
    {
        protected override bool OnActionExecuting(IAuthorizationCheckService authorizationCheckService, ActionExecutingContext context)
        {
            return true;
        }

        protected override bool OnActionExecuted(IAuthorizationCheckService authorizationCheckService, ActionExecutedContext context)
        {
            // The cast happens first, so a wrong service type throws even when nothing is
            // returned.
            var getAuthorizationCheckService = GetGetAuthorizationCheckService(authorizationCheckService);
            // Only ObjectResult and JsonResult carry a value to check; any other result passes,
            // and so does a null value, e.g. a NoContentResult is let through.
            var returnValue = (context.Result is ObjectResult || context.Result is JsonResult) ? context.Result.GetReturnValue() : null;
            if (returnValue == null)
                return true;
            else
                return getAuthorizationCheckService.OnActionExecuted(m_entityType, m_accessRight, returnValue);
        }

        private IGetAuthorizationCheckService GetGetAuthorizationCheckService(IAuthorizationCheckService authorizationCheckService)
        {
            if (authorizationCheckService is IGetAuthorizationCheckService getAuthorizationCheckService)
            {
                return getAuthorizationCheckService;
            }
            else
            {
                throw new System.ApplicationException("当前的AuthorizationCheckserivce不是" + nameof(IGetAuthorizationCheckService));
            }
        }
    }
}
