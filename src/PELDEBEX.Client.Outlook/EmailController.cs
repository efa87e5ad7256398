/*
 * Exposes an HTTP API under api/email that reads, saves and deletes mail items through an injected
 * IRedemptionEmailService. Callers pass a profile, a store id and a folder or entry id in the
 * query string. Each action logs the request, then runs the synchronous service call on the thread
 * pool with Task.Run and awaits it. The outcome becomes JSON for data, 404 when a lookup returns
 * null, or 200 for deletions. Any exception inside the try blocks is logged and answered with a
 * bare 500, so callers get no error detail.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.Utils.Redemption;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Client.Outlook
{
    /// <summary>
    /// Every action here can be called without authentication, and the [controller] token makes the
    /// route prefix api/email.
    /// </summary>
    [AllowAnonymous]
    [Route("api/[controller]")]
    public class EmailController : Controller
    {
        /// <summary>
        /// Every action goes through this service; the controller keeps no other state between
        /// requests.
        /// </summary>
        private readonly IRedemptionEmailService _redemptionEmailService;
        private readonly ILogger _logger;

        public EmailController(IRedemptionEmailService redemptionEmailService, ILogger<EmailController> logger)
        {
            _redemptionEmailService = redemptionEmailService;
            _logger = logger;
        }

        [HttpGet("headers")]
        /// <summary>
        /// 载入收件箱邮件摘要列表,Outlook.js使用
        /// /api/email/headers
        /// </summary>
        public async Task<IActionResult> LoadAllHeaders([FromQuery] string profile, [FromQuery]string storeId, [FromQuery]string folderId, [FromQuery]DateTime modifiedAfter)
        {
            _logger.LogInformation($"receive request                      /api/email/headers?storeId={storeId}, folderId={folderId}, modifiedAfter={modifiedAfter}");
            try
            {
                IList<OutlookEmailHeader> entryHeaders = null;
                // The service returns a three-item tuple: the header list, a flag saying a limit
                // was exceeded, and a last-modified time. It is unpacked in the next lines.
                var loadAllHeadersResult = await Task.Run(() => _redemptionEmailService.LoadAllHeader(profile, storeId, folderId, modifiedAfter));
                entryHeaders = loadAllHeadersResult.Item1;
                bool limitExceeded = loadAllHeadersResult.Item2;
                DateTime lastModified = loadAllHeadersResult.Item3;

                // Only a null list gives 404; an empty list still returns 200 with zero headers.
                if (entryHeaders == null)
                {
                    return NotFound();
                }

                foreach (var outlookEntryHeader in entryHeaders)
                {
                    // Each header's LastModified is rewritten in place through
                    // DateTimeUtils.TrimMillSeconds before the list is serialized.
                    outlookEntryHeader.LastModified = DateTimeUtils.TrimMillSeconds(outlookEntryHeader.LastModified); ;
                }
                _logger.LogInformation($"Outlook.js folderId: {folderId}, headers: {entryHeaders.Count}" + $", lastModified: {lastModified}");
                // The response wraps the headers together with the limit flag and lastModified
                // exactly as the service returned them; lastModified is not passed through the
                // trim.
                return new JsonResult(new OutlookEntryHeaders<OutlookEmailHeader>(entryHeaders, limitExceeded, lastModified));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Error when retrieve headers");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        [HttpGet]
        /// <summary>
        /// 取得單筆回執郵件
        /// /api/email?entryId=
        /// </summary>
        public async Task<IActionResult> Get([FromQuery] string profile, [FromQuery]string storeId, [FromQuery]string entryId)
        {
            _logger.LogInformation($"receive request /api/email?entryId={entryId}");
            try
            {
                // A null result from the service means no email matched, and the caller gets 404
                // instead of an empty body.
                var outlookEmail = await Task.Run(() => _redemptionEmailService.Get(profile, storeId, entryId));
                if (outlookEmail == null)
                {
                    return NotFound();
                }
                else
                {
                    return new JsonResult(outlookEmail);
                }
            }
            catch (Exception ex)
            {
                // logging
                _logger.LogError(ex, $"Error when retrieve email");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }
        [HttpPost]
        /// 新增一筆回執郵件
        public async Task<IActionResult> Post(
            [FromQuery]string profile,
            [FromQuery]string storeId, 
            [FromQuery] string folderId, 
            [FromBody]OutlookEmail outlookEmail)
        {
            _logger.LogInformation($"receive request /api/email post with outlookEntryId: {outlookEmail.Id}");
            try
            {
                // The service's save result is what is sent back to the client as JSON.
                var receiptEmail = await Task.Run(()=>_redemptionEmailService.Save(profile, storeId, folderId, outlookEmail));
                // A null save result is turned into an exception so it lands in the catch below.
                // The client then sees a 500 like any other failure.
                if (receiptEmail == null)
                {
                    throw new ApplicationException("Save receipt email to Outlook failed.");
                }
                return new JsonResult(receiptEmail);
            }
            catch (Exception ex)
            {
                // logging
                _logger.LogError(ex, $"Error when save email");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }

        }
        [HttpDelete]
        public async Task<IActionResult> Delete([FromQuery] string profile, [FromQuery]string storeId, [FromQuery]string entryId)
        {
            _logger.LogInformation($"receive request /api/email Delete with entryId={entryId}");
            try
            {
                // Returns 200 with no body once the service call finishes without throwing; the
                // controller does not report whether an item was actually found.
                await Task.Run(()=>_redemptionEmailService.Delete(profile, storeId, entryId));
                return StatusCode(StatusCodes.Status200OK);
            }
            catch (System.Exception ex)
            {
                // logging
                _logger.LogError(ex, "Error when delete email");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Duplicate cleanup covers a whole folder rather than a single entry and is exposed as
        /// POST at api/email/deleteduplicate.
        /// </summary>
        [HttpPost("deleteduplicate")]
        public async Task<IActionResult> DeleteDuplicate([FromQuery] string profile, [FromQuery]string storeId, [FromQuery]string folderId)
        {
            _logger.LogInformation($"receive request /api/email/deleteduplicate with folderId={folderId}");
            try
            {
                await Task.Run(() => _redemptionEmailService.DeleteDuplicate(profile, storeId, folderId));
                return StatusCode(StatusCodes.Status200OK);
            }
            catch (System.Exception ex)
            {
                // logging
                _logger.LogError(ex, $"Error when delete email");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }
    }
}
