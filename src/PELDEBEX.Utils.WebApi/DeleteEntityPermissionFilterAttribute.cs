/*
 * Checks delete permission before a controller action runs. It reads the entity id from the action
 * argument named by _deleteIdName and passes it, with the entity type and access right, to a
 * delete-capable check service. There is no check after the action.
 */
using Microsoft.AspNetCore.Mvc.Filters;
using System;

namespace PELDEBEX.Utils.WebApi
{
    public partial class DeleteEntityPermissionFilterAttribute : EntityPermissionFilterAttribute
    {
        private readonly string _deleteIdName;
        /// <summary>
        /// Checks the service type before looking up the argument, so a wrong service type throws
        /// even when the id argument is present.
        /// </summary>
        protected override bool OnActionExecuting(IAuthorizationCheckService authorizationCheckService, ActionExecutingContext context)
        {
            var copy = getAuthorizationCheckService(authorizationCheckService);
            // A missing argument throws instead of denying access. An argument that is present but
            // null is still passed on as the id.
            if (context.ActionArguments.TryGetValue(this._deleteIdName, out var value))
            {
                return copy.OnActionExecuting(m_entityType, m_accessRight, value);
            }
            else
            {
                throw new ApplicationException(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(604) + this._deleteIdName + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(348));
            }
        }

        /// <summary>
        /// Always returns true, so nothing is checked after the action has run.
        /// </summary>
        protected override bool OnActionExecuted(IAuthorizationCheckService authorizationCheckService, ActionExecutedContext context)
        {
            return true;
        }

        /// <summary>
        /// Narrows the general service to IDeleteAuthorizationCheckService, and throws when the
        /// configured service cannot handle deletes.
        /// </summary>
        private IDeleteAuthorizationCheckService getAuthorizationCheckService(IAuthorizationCheckService authorizationCheckService)
        {
            if (authorizationCheckService is IDeleteAuthorizationCheckService copy)
            {
                return copy;
            }
            else
            {
                throw new ApplicationException(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(678));
            }
        }
    }
}
