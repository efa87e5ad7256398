/*
 * Serves HTTP GET endpoints that query an IOutlookProfileService for Outlook profiles and folders
 * and return the results as JSON. Each action logs the call and runs the synchronous service
 * method on a thread-pool thread through Task.Run, then awaits it. A null result becomes 404 and
 * any exception is logged and becomes 500. The controller keeps no state between requests beyond
 * the injected service and logger.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Redemption;

namespace PELDEBEX.Client.Outlook
{
    /// <summary>
    /// Every action can be reached without an authenticated user. The [controller] token makes the
    /// base route api/OutlookStatus.
    /// </summary>
    [AllowAnonymous]
    [Route("api/[controller]")]
    public class OutlookStatusController : Controller
    {
        private readonly ILogger<OutlookStatusController> _logger;
        private readonly IOutlookProfileService _outlookProfileService;


        public OutlookStatusController(IOutlookProfileService outlookProfileService,
            ILogger<OutlookStatusController> logger)
        {
            _outlookProfileService = outlookProfileService;
            _logger = logger;
        }

        
        /// <summary>
        /// GET api/OutlookStatus/profiles takes no parameters.
        /// </summary>
        [HttpGet("profiles")]
        public async Task<IActionResult> GetProfiles()
        {
            _logger.LogInformation("GetProfiles Invocado!");
            try
            {
                (List<string> value, string Item2) result = await Task.Run(() =>
                    _outlookProfileService.GetProfiles());

                // Only a null list gives 404. An empty list is still sent as JSON with an empty
                // Profiles, and DefaultProfile is sent even when it is null.
                return result.value == null 
                    ? (IActionResult) this.NotFound() 
                    : (IActionResult)Json(new OutlookProfiles()
                    {
                        Profiles = result.value,
                        DefaultProfile = result.Item2
                    });
            }
            catch (Exception e)
            {
                // An exception thrown inside Task.Run is rethrown by the await and caught here.
                // The client gets a bare 500 with no body, while the details go only to the log.
                _logger.LogError(e, "Erro ao listar Profiles!");
                return StatusCode(500);
            }
        }

        [HttpGet("folders")]
        public async Task<IActionResult> GetFolders([FromQuery] string profile)
        {
            _logger.LogInformation("GetFolders Invocado!");
            try
            {
                // If the profile query parameter is omitted it binds as null, and that null is
                // passed to the service unchanged.
                var items = await Task.Run(() => 
                    _outlookProfileService.GetFolders(profile));

                // Whatever non-null value the service returns is serialized as-is, so the JSON
                // shape depends entirely on the service's return type.
                return items == null ? (IActionResult) this.NotFound() : Json(items);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Erro ao listar Folders!");
                return StatusCode(500);
            }
        }

        [HttpGet("rootfolders")]
        public async Task<ActionResult> GetRootFolders([FromQuery] string profile)
        {
            _logger.LogInformation("GetRootFolders Invocado!");
            try
            {
                var items = await Task.Run(() =>
                    _outlookProfileService.GetRootFolders(profile));

                return items == null ? (ActionResult)this.NotFound() : Json(items);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Erro ao listar RootFolders!");
                return StatusCode(500);
            }
        }

        [HttpGet("folder")]
        public async Task<ActionResult> GetFolder([FromQuery] string profile, [FromQuery] string storeId,
            [FromQuery] string folderId)
        {
            // storeId and folderId come straight from the query string and are written into the
            // log message as given.
            _logger.LogInformation($"GetFolder Invocado! {storeId} - {folderId}");
            try
            {
                var folder = await Task.Run(() => 
                    _outlookProfileService.GetFolder(profile, storeId, folderId));

                return folder == null ? (ActionResult) NotFound() : Json(folder);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Erro ao listar Folders!");
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Takes the same profile, storeId and folderId parameters as GetFolder and asks the
        /// service for that folder's children.
        /// </summary>
        [HttpGet("childfolders")]
        public async Task<IActionResult> GetChildFolders([FromQuery] string profile, [FromQuery] string storeId,
            [FromQuery] string folderId)
        {
            _logger.LogInformation($"GetChildFolders Invocado! {storeId} - {folderId}");
            try
            {
                var items = await Task.Run(() => 
                    _outlookProfileService.GetChildFolders(profile, storeId, folderId));

                return items == null ? (IActionResult) NotFound() : Json(items);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Erro ao listar ChildFolders!");
                return StatusCode(500);
            }
        }

        /// <summary>
        /// The null-to-404 and exception-to-500 mapping here follows the same pattern as the other
        /// actions.
        /// </summary>
        [HttpGet("defaultfolders")]
        public async Task<IActionResult> GetDefaultFolders([FromQuery] string profile)
        {
            _logger.LogInformation("GetDefaultFolders Invocado!");
            try
            {
                var items = await Task.Run(() => 
                    _outlookProfileService.GetDefaultFolders(profile));

                return items == null ? (IActionResult) NotFound() : Json(items);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Erro ao listar DefaultFolders!");
                return StatusCode(500);
            }
        }
    }
}
