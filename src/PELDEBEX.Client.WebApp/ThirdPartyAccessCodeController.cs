/*
 * Receives a third-party sign-in callback on a GUID route. It copies every query parameter not in
 * a small system set into extraData. It then passes either the error message or the access code to
 * the access code service. In both cases the browser is redirected to /login.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.Client.WebApp
{
    [ApiController]
    [Route("api/[controller]")]
    public class ThirdPartyAccessCodeController : Controller
    {
        private readonly IAccessCodeService _accessCodeService;

        public ThirdPartyAccessCodeController(IAccessCodeService accessCodeService)
        {
            _accessCodeService = accessCodeService;
        }

        [HttpGet("{requestId:Guid}")]
        public async Task<IActionResult> Get(Guid requestId, [FromQuery] ThirdPartyProvider thirdPartyProvider, [FromQuery] bool isError,
            [FromQuery] string errorMessage, [FromQuery] string accessCode)
        {
            // All the extra query parameters
            IDictionary<string, string> extraData = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            //This set contains only system parameters (msal, oauth, google iap, etc)
            ISet<string> systemParameters = new HashSet<string>()
            {
                "error", //msal
                "error_description", //msal
                "session_state", //msal
                "state" //oauth
            };
            // The system-name check uses the default case-sensitive comparer, but extraData
            // ignores case. Keys that differ only in case therefore collapse to the last one seen.
            // Bound parameters such as accessCode and isError are not in the set, so they are
            // copied too.
            foreach (var kvp in HttpContext.Request.Query)
            {
                var key = kvp.Key;
                if (!systemParameters.Contains(key))
                {
                    // A repeated key yields a comma-joined string; for example, ?a=1&a=2 stores
                    // "1,2".
                    extraData[key] = kvp.Value;
                }
            }

            // On error, only the message is forwarded; accessCode and extraData are not used.
            if (isError)
            {
                await _accessCodeService.HandleError(requestId, thirdPartyProvider, errorMessage);
            }
            else
            {
                await _accessCodeService.HandleAccessCode(requestId, thirdPartyProvider, accessCode, extraData);
            }

            // Both branches end in this redirect; an exception thrown by the service escapes
            // before it is reached.
            return  Redirect("/login");
        }
    }
}
