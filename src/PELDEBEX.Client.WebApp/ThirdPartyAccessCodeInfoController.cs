/*
 * Looks up the stored access code info for a GUID request id and returns it as a
 * content-negotiated object result.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace PELDEBEX.Client.WebApp
{
    [Route("api/[controller]")]
    public class ThirdPartyAccessCodeInfoController : Controller
    {
        private readonly IAccessCodeInfoStorageService _accessCodeInfoStorageService;

        public ThirdPartyAccessCodeInfoController(IAccessCodeInfoStorageService accessCodeInfoStorageService)
        {
            _accessCodeInfoStorageService = accessCodeInfoStorageService;
        }

        [HttpGet("{requestId:Guid}")]
        public async Task<IActionResult> Get(Guid requestId)
        {
            // The lookup result goes into ObjectResult unchanged, with no separate branch for a
            // request id that has no entry.
            return new ObjectResult(await _accessCodeInfoStorageService.GetAccessCodeInfo(requestId));
        }
    }
}
