/*
 * Exposes two anonymous POST endpoints under api/EmailOperation that hand a profile and a file ID
 * from the query string to the injected email operation service, one for opening and one for
 * editing. Each action logs that it has started and runs the blocking service call on a
 * thread-pool thread through Task.Run, then awaits it. A normal return becomes a bare 200 with no
 * body. Any exception from the service is logged and turned into a 500, so the caller sees no
 * error detail.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using PELDEBEX.Utils.Redemption;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.Client.Outlook
{
    /// <summary>
    /// 邮件操作API
    /// </summary>
    [Route("api/[controller]")]
    [AllowAnonymous]
    public class EmailOperationController : Controller
    {

        #region 构造函数和成员

        private readonly ILogger _logger;
        private readonly IRedemptionEmailOperationService _emailOperationService;

        public EmailOperationController(IRedemptionEmailOperationService redemptionEmailOperationService,
         ILogger<EmailOperationController> logger)
        {

            _emailOperationService = redemptionEmailOperationService;
            _logger = logger;

        }
        #endregion


        /// <summary>
        /// 打开邮件
        /// </summary>
        /// <returns></returns>
        [HttpPost("open")]
        public async Task<IActionResult> OpenEmail([FromQuery] string profile, [FromQuery] string fileId)
        {

            IActionResult res;
            this._logger.LogInformation("[打开邮件]开始");
            try
            {
                // The service call is synchronous, so Task.Run moves it off the request thread.
                // Awaiting the task rethrows any exception the call raises, which the catch below
                // maps to 500.
                await Task.Run(() =>
                {
                    _emailOperationService.OpenEmail(profile, fileId);
                });

                res= this.StatusCode(200);
            }
            catch (Exception e)
            {
                this._logger.LogError(e, "[打开邮件]出错");
                res = this.StatusCode(500);
            }
            return res;
        }

        /// <summary>
        /// 编辑邮件
        /// </summary>
        /// <param name="profile"></param>
        /// <param name="fileId"></param>
        /// <returns></returns>
        [HttpPost("edit")]
        public async Task<IActionResult> EditEmail([FromQuery] string profile, [FromQuery] string fileId)
        {

            IActionResult res;
            this._logger.LogInformation("[编辑邮件]开始");
            try
            {
                // Same pattern as OpenEmail. A query parameter missing from the URL binds as null
                // and is passed to the service as null.
                await Task.Run(() =>
                {
                    _emailOperationService.EditEmail(profile, fileId);
                });

                res= this.StatusCode(200);
            }
            catch (Exception e)
            {
                this._logger.LogError(e, "[编辑邮件]出错");
                res = this.StatusCode(500);
            }
            return res;
        }


    }
}
