/*
 * Exposes Outlook calendar entries over HTTP: listing changed headers, reading one entry,
 * creating, updating and deleting. Every action hands a blocking call on the injected calendar
 * service to Task.Run, awaits it, then maps the outcome to a response. A null result on a read
 * becomes 404, while a null result on a write is raised as an exception so it shares the catch
 * path. Any exception is logged and answered with an empty 500. Apart from the injected service
 * and logger, no state is kept between requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Redemption;

namespace PELDEBEX.Client.Outlook
{
    /// <summary>
    /// The [controller] token resolves to "calendar", and AllowAnonymous lifts authorization for
    /// every action in the class.
    /// </summary>
    [Route("api/[controller]")]
    [AllowAnonymous]
    public class CalendarController : Controller
    {
        private readonly IRedemptionCalendarService redemptionCalendarService;
        private readonly ILogger _logger;

        public CalendarController(IRedemptionCalendarService redemptionCalendarService, ILogger<CalendarController> logger)
        {
            this.redemptionCalendarService = redemptionCalendarService;
            this._logger = logger;
        }

        [HttpGet]
        [Route("headers")]
        public async Task<IActionResult> LoadAllHeaders([FromQuery] string profile, [FromQuery] string storeId, [FromQuery] string folderId, [FromQuery] DateTime modifiedAfter)
        {
            this._logger.LogInformation(LoggerMsg.BegingLoadHeaders);

            try
            {
                // These locals are written inside the Task.Run lambda and read only after the
                // await, so the assignments are visible here; new DateTime() equals
                // DateTime.MinValue.
                IList<OutlookCalendarHeader> headers = null;
                bool hasMore = false;
                DateTime latestTimestamp = new DateTime();
                // The service call is synchronous, so it runs on a pool thread rather than on the
                // request thread.
                await Task.Run(() =>
                {
                    (headers, hasMore, latestTimestamp) = this.redemptionCalendarService.LoadAllHeader(profile, storeId, folderId, modifiedAfter);
                });
                // Only a null list gives 404; an empty list still returns 200 with no headers.
                if (headers == null)
                {
                    return this.NotFound();
                }
                else
                {
                    // Headers are filtered again, inclusively, against modifiedAfter and sorted
                    // oldest first; for example, with modifiedAfter 10:00, entries at 09:59, 10:05
                    // and 10:00 yield 10:00 then 10:05.
                    headers = headers.
                        Where(m => m.LastModified >= modifiedAfter).
                        OrderBy(m => m.LastModified).
                        ToList();
                    // Milliseconds are trimmed only after filtering and sorting, so both steps use
                    // the full-precision timestamps.
                    foreach(var header in headers)
                    {
                        header.LastModified = DateTimeUtils.TrimMillSeconds(header.LastModified);
                    }
                    // hasMore and latestTimestamp are passed through as the service returned them,
                    // without trimming.
                    return new JsonResult(new OutlookEntryHeaders<OutlookCalendarHeader>(headers, hasMore, latestTimestamp));
                }
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, "Load calendar headers failed.");
                return this.StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// With no route template, this action answers a GET on the controller's base path carrying
        /// query parameters.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get([FromQuery] string profile, [FromQuery] string storeId, [FromQuery] string entryId)
        {
            this._logger.LogInformation(LoggerMsg.BeginGetCalendar, entryId);
            try
            {
                OutlookCalendar calendar = null;
                await Task.Run(() =>
                {
                    calendar = this.redemptionCalendarService.Get(profile, storeId, entryId);
                });
                if (calendar == null)
                {
                    return this.NotFound();
                }
                return new JsonResult(calendar);
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, "Get calendar failed.");
                return this.StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        #region Save

        [HttpPost]
        public async Task<IActionResult> Post([FromQuery] string profile, [FromQuery] string storeId, [FromQuery] string folderId, [FromBody] OutlookCalendar outlookCalendar)
        {
            this._logger.LogInformation(LoggerMsg.BeginSaveCalendar, outlookCalendar.Subject);
            try
            {
                OutlookCalendar outlookCalendarRet = null;
                await Task.Run(() =>
                {
                    outlookCalendarRet = this.redemptionCalendarService.Save(profile, storeId, folderId, outlookCalendar);
                });
                // A null result is turned into an exception so it reaches the same log-and-500
                // path as a service failure.
                if (outlookCalendarRet == null)
                {
                    throw new ApplicationException(LoggerMsg.CreateCalendarFailed);
                }
                return new JsonResult(outlookCalendarRet);
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, "Save calendar failed.");
                return this.StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Only the profile and the body reach the service here; no store or folder is passed.
        /// </summary>
        [HttpPut]
        public async Task<IActionResult> Put([FromQuery] string profile, [FromBody] OutlookCalendar outlookCalendar)
        {
            this._logger.LogInformation(LoggerMsg.BeginUpdateCalendar, outlookCalendar.Subject);
            try
            {
                OutlookCalendar outlookCalendarRet = null;
                await Task.Run(() =>
                {
                    outlookCalendarRet = this.redemptionCalendarService.Update(profile, outlookCalendar);
                });
                // As in Post, a null result is raised so the catch block produces the 500.
                if (outlookCalendarRet == null)
                {
                    throw new ApplicationException("Update calendar failed.");
                }
                return new JsonResult(outlookCalendarRet);
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, "Calendar request failed.");
                return this.StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        [HttpDelete]
        public async Task<IActionResult> Delete([FromQuery] string profile, [FromQuery] string storeId, [FromQuery] string entryId)
        {
            this._logger.LogInformation(LoggerMsg.BeginDeleteCalendar, entryId);
            try
            {
                // Success is reported whenever the service returns without throwing; this action
                // has no not-found case.
                await Task.Run(() =>
                {
                    this.redemptionCalendarService.Delete(profile, storeId, entryId);
                });
                return this.StatusCode(StatusCodes.Status200OK);
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, "Calendar request failed.");
                return this.StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        #endregion 
    }
}
