/*
 * Lets a client post a key/value credential map and, if it is accepted, get back a token as JSON.
 * IDictionaryLoginValidator turns the map into a context, and IStringTokenManager then issues a
 * token for that context. A null context gives 401, and any exception gives 500.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Logging;
    using PELDEBEX.Utils.Common;

    /// <summary>
    /// Anonymous access is required because callers reach this endpoint before they hold a token.
    /// </summary>
    [AllowAnonymous]
    [Route("api/[Controller]")]
    public class LoginController : Controller
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IDictionaryLoginValidator loginvalidator;
        private readonly IStringTokenManager tokenManager;

         public LoginController(IDictionaryLoginValidator loginvalidator, IStringTokenManager tokenManager)
        {
            this.loginvalidator = loginvalidator;
            this.tokenManager = tokenManager;            
        }

        [HttpPost]
        public async Task<IActionResult> Post([FromBody]IDictionary<string, string> loginInfo)
        {
            try
            {
                var accessingContext = await this.loginvalidator.Validate(loginInfo);
                // A null context means the credentials were rejected, and no token is generated.
                if (accessingContext == null)
                {
                    return new UnauthorizedResult();
                }
                 var token = await this.tokenManager.GenerateToken(accessingContext);
                 var response = token;                      
                  // The token is returned as a JSON-serialized string.
                  return new JsonResult(response);
                  
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "LoginController");
                return StatusCode(500);
            }
        }
    }
}
