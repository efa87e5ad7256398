/*
 * Anonymous management endpoints under api/Manage. They close the session held in the session
 * cache, call Stop on the process manage service, report the bitness of the running process, and
 * initialize the session cache with a path and a name. The two close actions run their service
 * call through Task.Run and answer 202 once it returns, or 500 with a logged error if it throws.
 * InitProfile runs synchronously and answers 400 unless the JSON body has both a "path" and a
 * "name" key.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.Utils.Redemption;

namespace PELDEBEX.Client.Outlook
{
    [Route("api/[controller]")]
    [AllowAnonymous]
    public class ManageController : Controller
    {
        private readonly ISessionCache _sessionCache;
        private readonly ILogger _logger;
        private readonly IProcessManageService _processManageService;

        public ManageController(ISessionCache sessionCache,IProcessManageService processManageService, ILogger<ManageController> logger)
        {
            _sessionCache = sessionCache;
            _processManageService = processManageService;
            _logger = logger;
        }


        /// <summary>
        /// 先关闭之前的会话，如果失败则跳过
        /// </summary>
        /// <returns></returns>
        [HttpPut("closesession")]
        public async Task<IActionResult> CloseSession()
        {
            _logger.LogInformation("[关闭会话]开始");
            try
            {
                // The 202 is sent only after ClearSession has completed. It does not mean the work
                // is still pending.
                await Task.Run(() => ClearSession());
                return StatusCode(202);

            }
            catch (Exception e)
            {
                _logger.LogError(e, "[关闭会话]失败");
                return StatusCode(500);

            }
        }
        /// <summary>
        /// 关闭进程
        /// </summary>
        /// <returns></returns>
        [HttpPut("closeprocess")]
        public async Task<IActionResult> CloseProcess()
        {
            _logger.LogInformation("[关闭进程]开始");
            try
            {
                // The response is produced only after Stop returns, so it depends on Stop
                // returning control rather than ending the process first.
                await Task.Run(() => StopProgram());
                return StatusCode(202);

            }
            catch (Exception e)
            {
                _logger.LogError(e, "[关闭进程]失败");
                return StatusCode(500);
            }
        }

        /// <summary>
        /// 获取Bit版本
        /// </summary>
        /// <returns></returns>
        [HttpGet("bitversion")]
        public IActionResult GetBitVersion()
        {
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so the body is the
            // number 32 or 64. It describes this process, not the operating system.
            return new JsonResult(IntPtr.Size == 4 ? 32 : 64);
        }


        /// <summary>
        /// 初始化描述文件
        /// </summary>
        /// <param name="dic">包含描述文件路径和描述文件</param>
        /// <returns></returns>
        [HttpPut("initprofile")]
        public IActionResult InitProfile([FromBody] IDictionary<string, string> dic)
        {

            string filePath;
            // A null body, or a body without a "path" key, gives 400 before the cache is touched.
            if (dic == null || !dic.TryGetValue("path", out filePath))
            {
                return StatusCode(400);
            }
            string fileName;
            if (!dic.TryGetValue("name", out fileName))
            {
                return StatusCode(400);
            }
            // The values are passed on as given. A body such as {"path": null, "name": ""} still
            // reaches Init, because only the presence of each key is checked.
            _sessionCache.Init(filePath, fileName);
            return StatusCode(200);
        }

        /// <summary>
        /// These private helpers each wrap a single service call, so the actions above only pass a
        /// lambda to Task.Run.
        /// </summary>
        private void ClearSession()
        {
            //关闭现有会话
            _sessionCache.ClearSession();
        }

        private void StopProgram()
        {
            _processManageService.Stop();
        }
    }
}
