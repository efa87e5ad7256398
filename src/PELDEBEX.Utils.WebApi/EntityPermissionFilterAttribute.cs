/*
 * Guards an MVC action with an entity permission check done by a named authorization check
 * service. The service factory is resolved from the request's services, and when none is
 * registered the action runs unchecked. Otherwise OnActionExecuting is asked before the action and
 * OnActionExecuted after it. A false answer from either replaces the response with a forbid for a
 * signed-in user or a challenge for an anonymous one. Subclasses override the two hooks.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi
{
    /// <summary>
    /// 实体权限检查Filter
    /// </summary>
    public class EntityPermissionFilterAttribute : Attribute, IAsyncActionFilter, IOrderedFilter
    {
        /// <summary>
        /// The base hooks do not read the entity type name or the access right; subclasses pass
        /// them to their check services.
        /// </summary>
        protected readonly string m_entityType;         //实体类型名
        protected readonly AccessRight m_accessRight;        //访问权限
        /// <summary>
        /// Passed to the factory to pick the check service for this attribute.
        /// </summary>
        protected readonly string m_checkerName;            //权限验证器名

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="entityType">实体类型名</param>
        /// <param name="accessRight">访问权限</param>
        public EntityPermissionFilterAttribute(string entityType, AccessRight accessRight, string checkerName)
        {
            this.m_entityType = entityType;
            this.m_accessRight = accessRight;
            this.m_checkerName = checkerName;
        }

        /// <summary>
        /// OnActionExecution处理
        /// </summary>
        public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
        {
            IAuthorizationCheckServiceFactory factory = null;

            try
            {
                // GetService returns null when no factory is registered, which selects the
                // unchecked path below.
                factory = context.HttpContext.RequestServices.GetService<IAuthorizationCheckServiceFactory>();
            }
            catch (Exception)
            {
                throw;
            }

            if (factory == null)
            {
                await next();
            }
            else
            {
                var authorizationCheckService = factory.GetAuthorizationCheckService(m_checkerName);

                var result = OnActionExecuting(authorizationCheckService, context);
                // Setting context.Result without calling next keeps the action from running.
                if (!result)
                {
                    // A signed-in user who fails gets 403 by default; an anonymous one gets a
                    // challenge so the authentication scheme can ask for credentials.
                    if (context.HttpContext.User.Identity.IsAuthenticated)
                    {
                        context.Result = new ForbidResult();
                    }
                    else
                    {
                        context.Result = new ChallengeResult();
                    }
                }
                else
                {
                    var executedContext = await next();
                    // The after-check runs only when the action set a result; assigning
                    // executedContext.Result changes the response even though the action has
                    // already run.
                    if (executedContext.Result != null)
                    {
                        var onActionExecutedResult = OnActionExecuted(authorizationCheckService, executedContext);
                        if (!onActionExecutedResult)
                        {
                            if (executedContext.HttpContext.User.Identity.IsAuthenticated)
                            {
                                executedContext.Result = new ForbidResult();
                            }
                            else
                            {
                                executedContext.Result = new ChallengeResult();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// MVC runs filters with a lower Order first within the same stage.
        /// </summary>
        public int Order => 2;

        protected virtual bool OnActionExecuting(IAuthorizationCheckService authorizationCheckService, ActionExecutingContext context)
        {
            ICommonAuthorizationCheckService commonAuthorizationCheckService = GetCommonAuthorizationCheckService(authorizationCheckService);
            return commonAuthorizationCheckService.OnActionExecuting(context);
        }

        protected virtual bool OnActionExecuted(IAuthorizationCheckService authorizationCheckService, ActionExecutedContext context)
        {
            ICommonAuthorizationCheckService commonAuthorizationCheckService = GetCommonAuthorizationCheckService(authorizationCheckService);
            return commonAuthorizationCheckService.OnActionExecuted(context);
        }


        /// <summary>
        /// A service that does not implement ICommonAuthorizationCheckService fails with an
        /// ApplicationException at request time.
        /// </summary>
        private ICommonAuthorizationCheckService GetCommonAuthorizationCheckService(IAuthorizationCheckService authorizationCheckService)
        {
            if (authorizationCheckService is ICommonAuthorizationCheckService commonAuthorizationCheckService)
            {
                return commonAuthorizationCheckService;
            }
            else
            {
                throw new ApplicationException("当前的AuthorizationCheckserivce不是" + nameof(ICommonAuthorizationCheckService));
            }
        }

    }
}
