/*
 * Provides two MVC action filters and a helper that reads an action result's value. ContextFilter
 * copies the logged-in user and client ids from claims into ContextHeader before the action runs.
 * After the action, NotFoundFilterAttribute turns an object or JSON result whose value is null
 * into a 404, reading that value through GetReturnValue.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Security.Claims;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.WebApi
{
    public static class ActionResultExtension
    {
        /// <summary>
        /// JsonResult is tested before ObjectResult. ObjectResult also matches its subclasses such
        /// as OkObjectResult, and any other result type throws.
        /// </summary>
        public static object GetReturnValue(this IActionResult actionResult)
        {
            switch (actionResult)
            {
                case JsonResult jsonResult:
                    return jsonResult.Value;
                case ObjectResult objectResult:
                    return objectResult.Value;
                case NotFoundResult _:
                    return null;
                default:
                    throw new ApplicationException("Unsupported type " + actionResult.GetType().FullName);
            }
        }
    }

    public class ContextFilter : IAsyncActionFilter, IOrderedFilter
    {
        public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
        {
            var identity = context.HttpContext?.User?.Identity;
            if (identity?.IsAuthenticated == true)
            {
                // Either id is null when its claim is missing.
                var userId = HttpContextHelper.GetLoginUserId(context.HttpContext.User);
                ContextHeader.AddHeader(ContextHeader.TrackHeaderName, userId);
                var clientId = HttpContextHelper.GetLoginClientId(context.HttpContext.User);
                ContextHeader.AddHeader(ContextHeader.LoginClientIdHeaderName, clientId);
            }
            await next();
        }
        /// <summary>
        /// Order 1 places this filter outside higher-ordered filters such as
        /// NotFoundFilterAttribute.
        /// </summary>
        public int Order { get { return 1; } }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class NotFoundFilterAttribute : ActionFilterAttribute
    {       
        public NotFoundFilterAttribute() {
            this.Order = 100;
        }

        public override void OnActionExecuted(ActionExecutedContext context)
        {
            if (context.Result == null)
            {
                return;
            }
            // Only object and JSON results carry a value; a plain status, content or file result is left as is.
            if ((context.Result is ObjectResult || context.Result is JsonResult) && context.Result.GetReturnValue() == null)
            {
                // For example, Ok(null) returned by the action becomes an empty 404.
                context.Result = new NotFoundResult();
            }
        }
    }
}
