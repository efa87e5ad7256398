/*
 * An ASP.NET Core controller that exposes Outlook contact operations over HTTP and forwards each
 * request's query or body values to an injected IRedemptionContactService. Each action logs the
 * call, runs the synchronous service method on a thread-pool task through Task.Run, and maps the
 * result to a JSON body. A null result becomes a 404 in the read actions but becomes a 500 in the
 * write actions, and any exception caught inside an action is logged and returned as status 500.
 * The only state is the injected service and logger, so calls need no particular order.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Threading.Tasks;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Redemption;

namespace PELDEBEX.Client.Outlook
{
    /// <summary>
    /// The [controller] token resolves to "Contact", which gives routes such as api/Contact and
    /// api/Contact/headers, and AllowAnonymous lets every action run without authorization.
    /// </summary>
    [Route("api/[controller]")]
    [AllowAnonymous]
    public class ContactController : Controller
    {
        private readonly IRedemptionContactService redemptionContactService;
        private readonly ILogger logger;

        public ContactController(IRedemptionContactService redemptionContactService, ILogger<ContactController> logger)
        {
            this.redemptionContactService = redemptionContactService;
            this.logger = logger;
        }

        /// <summary>
        /// 加载文件夹下所有Entry
        /// </summary>
        [HttpGet("headers")]
        public async Task<IActionResult> LoadAllHeaders(
            [FromQuery] string profile,
            [FromQuery] string storeId,
            [FromQuery] string folderId,
            [FromQuery] DateTime modifiedAfter)
        {
            logger.LogInformation($"{nameof(LoadAllHeaders)}.");

            try
            {
                // The service returns a tuple, and isEnd and second are copied unchanged into the
                // response envelope; only the contact list is reshaped below.
                var (contacts, isEnd, second) = await Task.Run(() => redemptionContactService.LoadAllHeader(profile, storeId, folderId, modifiedAfter));
                if (contacts == null) return NotFound();
                // Keeps only entries modified at or after modifiedAfter, oldest first; for
                // example, with modifiedAfter 10:00, entries at 09:59, 10:05 and 10:01 come back
                // as 10:01 then 10:05.
                contacts = contacts.Where(m => m.LastModified >= modifiedAfter).OrderBy(m => m.LastModified).ToList();
                foreach (var item in contacts)
                {
                    // Trimming runs after the filter and the sort, so both of those use the
                    // untrimmed timestamps.
                    item.LastModified = item.LastModified.TrimMillSeconds();
                }

                return new JsonResult(new OutlookEntryHeaders<OutlookContactHeader>(contacts, isEnd, second));
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"Exception when Load headers.");
                return StatusCode(500);
            }
        }

        [HttpGet]
        public async Task<IActionResult> Get([FromQuery] string profile, [FromQuery] string storeId, [FromQuery] string entryId)
        {
            logger.LogInformation($"{nameof(Get)}. ID=" + entryId);

            try
            {
                // Task.Run moves the blocking service call off the request thread; a null item is
                // reported as 404 rather than as an error.
                var result = await Task.Run(() => redemptionContactService.Get(profile, storeId, entryId));
                if (result == null) return NotFound();
                return new JsonResult(result);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"Exception when Get.");
                return StatusCode(500);
            }
        }

        /// <summary>
        /// 新建联系人
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> Post([FromQuery] string profile, [FromQuery] string storeId, [FromQuery] string folderId, [FromBody] OutlookContact outlookContact)
        {
            logger.LogInformation($"{nameof(Post)}. outlookContact FirstName {outlookContact.FirstName} LastName {outlookContact.LastName}");

            try
            {
                var newContact = await Task.Run(() => redemptionContactService.Save(profile, storeId, folderId, outlookContact));
                if (newContact == null)
                {
                    // A null result from Save is turned into an exception so the catch below logs
                    // it and the caller gets 500, not 404.
                    throw new System.ApplicationException("企业微信创建Entry后，Outlook创建Entry为null");
                }
                else
                {
                    return new JsonResult(newContact);
                }

            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"Exception when Post.");
                return StatusCode(500);
            }
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromQuery] string profile, [FromBody] OutlookContact outlookContact)
        {
            logger.LogInformation($"{nameof(Put)}. outlookContact FirstName {outlookContact.FirstName} LastName {outlookContact.LastName}");

            try
            {
                // Update receives no storeId or folderId, so the contact object itself must carry
                // whatever the service needs to locate the entry.
                var newContact = await Task.Run(() => redemptionContactService.Update(profile, outlookContact));
                if (newContact == null)
                {
                    // As in Post, a null update result is escalated to an exception and so ends as
                    // status 500.
                    throw new System.ApplicationException("企业微信更改Entry后，Outlook更改Entry为null");
                }
                else
                {
                    return new JsonResult(newContact);
                }

            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"Exception when Put.");
                return StatusCode(500);
            }
        }

        [HttpDelete]
        public async Task<IActionResult> Delete([FromQuery] string profile, [FromQuery] string storeId, [FromQuery] string entryId)
        {
            logger.LogInformation($"{nameof(Delete)}. entryId=" + entryId);

            try
            {
                await Task.Run(() => redemptionContactService.Delete(profile, storeId, entryId));
                // Delete returns nothing, so success is reported as a bare 200 once the call
                // completes, and any exception from it yields 500.
                return StatusCode(200);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"Exception when Delete.");
                return StatusCode(500);
            }
        }
    }
}
