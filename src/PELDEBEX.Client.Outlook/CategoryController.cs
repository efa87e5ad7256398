/*
 * ASP.NET Core controller that exposes category entries over HTTP for reading headers, reading one
 * entry, creating, updating and deleting. Each action runs a synchronous call on the injected
 * category service through Task.Run and awaits it. Exceptions thrown inside an action's try block
 * are logged and turned into a bare 500. A null result means 404 for reads but is raised as an
 * error, and so becomes 500, for writes. The controller keeps no state of its own beyond the
 * service and logger it is given.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Redemption.Category;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook
{
    /// <summary>
    /// The [controller] token resolves to "Category", so the actions sit under api/Category, and
    /// AllowAnonymous lets them run without an authenticated user.
    /// </summary>
    [Route("api/[controller]")]
    [AllowAnonymous]
    public class CategoryController : Controller
    {
        private readonly IRedemptionCategoryService _redemptionCategoryService;
        private readonly ILogger _logger;

        public CategoryController(IRedemptionCategoryService redemptionCategoryService, ILogger<CategoryController> logger)
        {
            _redemptionCategoryService = redemptionCategoryService;
            _logger = logger;
        }

        [HttpGet("headers")]
        public async Task<IActionResult> LoadAllHeaders([FromQuery]string profile, [FromQuery]string storeId, [FromQuery]string folderId, [FromQuery]DateTime modifiedAfter)
        {
            _logger.LogInformation($"CategoryController.LoadAllHeaders");
            try
            {
                // The service returns a tuple: the headers, a flag saying its record limit was
                // hit, and the modifiedAfter value it actually used, which is passed back to the
                // caller unchanged.
                var (entityHeaders, recordLimitReached, actualModifiedAfter) = await Task.Run(() => _redemptionCategoryService.LoadAllHeader(profile, storeId, folderId, modifiedAfter));

                if (entityHeaders == null)
                {
                    return NotFound();
                }

                // The service result is re-filtered with an inclusive bound, so a header whose
                // LastModified equals modifiedAfter is kept; this runs before trimming, so it
                // compares the untrimmed timestamps.
                entityHeaders = entityHeaders.Where(m => m.LastModified >= modifiedAfter).ToList();

                foreach (var entityHeader in entityHeaders)
                {
                    // Each header's LastModified is replaced in place by the TrimMillSeconds
                    // result before serialisation.
                    entityHeader.LastModified = DateTimeUtils.TrimMillSeconds(entityHeader.LastModified);
                }

                // The filtered list and both service values are wrapped together so the client
                // receives the limit flag and the effective cutoff alongside the headers.
                return new JsonResult(new OutlookEntryHeaders<OutlookCategoryHeader>(entityHeaders, recordLimitReached, actualModifiedAfter));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "CategoryController.LoadAllHeaders failed");
                return StatusCode(500);
            }
        }

        [HttpGet]
        public async Task<IActionResult> Get([FromQuery]string profile, [FromQuery]string storeId, [FromQuery]string entryId)
        {
            _logger.LogInformation($"CategoryController.Get; entryId: {entryId}");
            try
            {
                var task = Task.Run(() => _redemptionCategoryService.Get(profile, storeId, entryId));
                var entity = await task;

                // A missing entry yields 404 rather than an empty JSON body.
                if (entity == null)
                {
                    return NotFound();
                }

                return new JsonResult(entity);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "CategoryController.Get failed");
                return StatusCode(500);
            }
        }

        [HttpPost]
        public async Task<IActionResult> Post([FromQuery]string profile, [FromQuery]string storeId, [FromQuery]string folderId, [FromBody]OutlookCategory outlookCategory)
        {
            _logger.LogInformation($"CategoryController.Post, outlookCategory.Name: {outlookCategory.Name}");

            try
            {
                var task = Task.Run(() => _redemptionCategoryService.Save(profile, storeId, folderId, outlookCategory));
                var entity = await task;

                // A null from Save is treated as a failure; the exception is caught below, so the
                // client sees 500, not 404.
                if (entity == null)
                {
                    throw new ApplicationException("Save returned null");
                }

                return new JsonResult(entity);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "CategoryController.Post failed");
                return StatusCode(500);
            }
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromQuery]string profile, [FromBody]OutlookCategory outlookCategory)
        {
            _logger.LogInformation($"CategoryController.Put, outlookCategory.Name: {outlookCategory.Name}");

            try
            {
                // Update receives only the profile and the body, so the entry to change must be
                // identified from the category object itself.
                var task = Task.Run(() => _redemptionCategoryService.Update(profile, outlookCategory));
                var entity = await task;

                if (entity == null)
                {
                    throw new ApplicationException("Update returned null");
                }

                return new JsonResult(entity);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "CategoryController.Post failed");
                return StatusCode(500);
            }
        }

        [HttpDelete]
        public async Task<IActionResult> Delete([FromQuery]string profile, [FromQuery]string storeId, [FromQuery]string entryId)
        {
            _logger.LogInformation($"CategoryController.Delete; entryId: {entryId}");
            try
            {
                var task = Task.Run(() => _redemptionCategoryService.Delete(profile, storeId, entryId));
                await task;
                // Success returns an empty 200 once the service call completes without throwing;
                // there is no 404 path here.
                return StatusCode(200);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "CategoryController.Delete failed");
                return StatusCode(500);
            }
        }
    }
}
