using Microsoft.AspNetCore.Mvc.Filters;

namespace PELDEBEX.Utils.WebApi
{
    /// <summary>
    /// A permission checker, found by its CheckName through IAuthorizationCheckServiceFactory.
    /// </summary>
    public interface IAuthorizationCheckService
    {
        string CheckName { get; }
    }

    public interface IAuthorizationCheckServiceFactory
    {
        IAuthorizationCheckService GetAuthorizationCheckService(string checkerName);
    }

    /// <summary>
    /// Checks the whole action context before and after the action runs.
    /// </summary>
    public interface ICommonAuthorizationCheckService : IAuthorizationCheckService
    {
        bool OnActionExecuting(ActionExecutingContext context);

        bool OnActionExecuted(ActionExecutedContext context);
    }

    /// <summary>
    /// Checks the value an action returned.
    /// </summary>
    public interface IGetAuthorizationCheckService : IAuthorizationCheckService
    {
        bool OnActionExecuted(string entityType, AccessRight accessRight, object returnValue);
    }

    /// <summary>
    /// Checks the argument an update action received.
    /// </summary>
    public interface IUpdateAuthorizationCheckService : IAuthorizationCheckService
    {
        bool OnActionExecuting(string entityType, AccessRight accessRight, object value);
    }

    /// <summary>
    /// Checks the id a delete action received.
    /// </summary>
    public interface IDeleteAuthorizationCheckService : IAuthorizationCheckService
    {
        bool OnActionExecuting(string entityType, AccessRight accessRight, object id);
    }
}
