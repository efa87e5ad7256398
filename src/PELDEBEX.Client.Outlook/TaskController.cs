/*
 * HTTP endpoints under api/task that read Outlook tasks through IRedemptionTaskService without
 * authentication. Each action logs its start and runs the service call on a thread-pool thread
 * through Task.Run. A null result is mapped to 404, and any exception is logged and returned as
 * 500. The headers action returns the filtered header list together with two further values from
 * the service; Get returns one task as JSON.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Redemption;

namespace PELDEBEX.Client.Outlook
{
    [AllowAnonymous]
    [Route("api/[controller]")]
    public class TaskController : Controller
    {
        private readonly ILogger logger;
        private readonly IRedemptionTaskService taskService;

        public TaskController(IRedemptionTaskService redemptionTaskService, ILogger<TaskController> logger)
        {
            this.taskService = redemptionTaskService;
            this.logger = logger;
        }

        [HttpGet("headers")]
        public async Task<IActionResult> LoadAllHeaders([FromQuery] string profile,
            [FromQuery] string storeId, [FromQuery] string folderId, [FromQuery] DateTime modifiedAfter)
        {
            this.logger.LogInformation("call LoadAllHeaders start");
            try
            {
                var data = await Task.Run(() => this.taskService.LoadAllHeader(profile, storeId, folderId, modifiedAfter));
                // Only a null list gives 404; an empty list passes through and returns 200 with no
                // entries.
                if (data.Item1 == null)
                    return this.NotFound();

                // The service also receives modifiedAfter, but the list is filtered again here.
                // The bound is inclusive, so a header modified exactly at modifiedAfter is kept.
                data.Item1 = data.Item1.Where(m => m.LastModified >= modifiedAfter).ToList();
                foreach (var item in data.Item1)
                {
                    // Trimming happens after the filter, so the filter compares the untrimmed
                    // timestamps.
                    item.LastModified = DateTimeUtils.TrimMillSeconds(item.LastModified);
                }

                return new JsonResult(new OutlookEntryHeaders<OutlookTaskHeader>(data.Item1, data.Item2, data.Item3));
            }
            catch (Exception ex)
            {
                this.logger.LogError(ex, "call LoadAllHeaders error");
                return this.StatusCode(500);
            }
        }

        [HttpGet]
        public async Task<IActionResult> Get([FromQuery]string profile, [FromQuery]string storeId,
            [FromQuery] string entryId)
        {
            this.logger.LogInformation("call Get start, entryId" + entryId);
            try
            {
                var data = await Task.Run(() => this.taskService.Get(profile, storeId, entryId));
                // A null task gives 404; otherwise the returned object is serialized as it is.
                if (data == null)
                    return this.NotFound();

                return new JsonResult(data);

            }
            catch (Exception ex)
            {
                this.logger.LogError(ex, "call Get error");
                return this.StatusCode(500);

            }
        }
    }
}
