/*
 * Launches, probes, stops and calls a separate Outlook agent process over HTTP. CheckAgent is the
 * entry point: it settles a port, stores the agent address through the address service, confirms
 * Outlook is installed and reads its bitness, then probes the agent at that address. If no agent
 * answers, or one answers with a different bitness (that one is stopped first), StartAgent
 * launches the matching x86 or x64 executable. The other methods each open a short-lived
 * HttpClient on the agent's base URL, call an api/Manage endpoint and throw on a non-success
 * reply. The port and its selected flag are the only state kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Outlook;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Web;
using PELDEBEX.Utils.Win32;

namespace PELDEBEX.Client.Outlook.Manager
{
    using Global = PELDEBEX.Client.Global; // the desktop shell's, not the agent's PELDEBEX.Client.Outlook.Global

    /// <summary>
    /// 操作Outlook管理器的服务
    /// </summary>
    public class OutlookAgentManageService : IOutlookAgentManageService
    {
        private readonly ILogger _logger;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IOutlookAgentAddressService _outlookAgentAddressService;
        private readonly IPortUtilities _portUtilities;
        /// <summary>
        /// Makes the multi-agent port choice happen once per service instance, so later CheckAgent
        /// calls reuse the same port.
        /// </summary>
        private bool _isPortSelected = false;
        /// <summary>
        /// Used as is when multiple agents are not allowed; CheckAgent replaces it when it picks a
        /// port or finds this one taken.
        /// </summary>
        private int _outlookAgentUrlPort = 8086; //默认值8086

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="loggerFactory"></param>
        /// <param name="outlookAgentAddressService"></param>
        public OutlookAgentManageService(
            ILoggerFactory loggerFactory,
            IOutlookAgentAddressService outlookAgentAddressService)
        {
            _portUtilities = new PortUtilities();
            _outlookAgentAddressService = outlookAgentAddressService;
            _logger = loggerFactory.CreateLogger<OutlookAgentManageService>();
            _loggerFactory = loggerFactory;
        }

        /// <summary>
        /// 检查Outlook操作实例
        /// </summary>
        /// <returns></returns>
        public async Task CheckAgent()
        {
            try
            {
                //如果允许多个Outlook客户端启动且还没有被使用，则重新获取一个新的可用端口，然后标记当前端口已被使用
                if (Global.Global.AllowMultipleOutlookAgent && !_isPortSelected)
                {
                    // Runs at most once per instance because of the flag set next; the picked port
                    // is kept for all later checks.
                    _outlookAgentUrlPort = _portUtilities.GetAvailableTcpPort(new List<int>() { 8086 });
                    _isPortSelected = true;
                }

                // The address is stored before it is read back below, so the URL probed is built
                // from the host and the current port.
                _outlookAgentAddressService.SetOutlookAgentUrlAddress(OutlookSyncConstants.Host,
                    _outlookAgentUrlPort);
                var officeUtils = new OfficeUtils(_loggerFactory, new RegistrySystem());
                if (!officeUtils.IsOutlookInstalled())
                {
                    throw new ApplicationException("未找到Outlook客户端！");
                }

                // The installed Outlook's bitness is compared with the agent's reported value and
                // later chooses which executable to launch.
                var bitVersion = officeUtils.GetOutlookVersion();
                var version = bitVersion.BitVersion;
                var url = _outlookAgentAddressService.GetOutlookAgentUrlAddress();
                var needStartNewService = false;
                //是否已Web服务形式启动
                if (string.IsNullOrWhiteSpace(url))
                {
                    needStartNewService = true;
                }
                else
                {
                    // IsAgentRunning turns every error into false, so an unreachable or broken
                    // agent leads to a fresh start, not an exception.
                    if (await IsAgentRunning(url))
                    {
                        //检查版本是否和当前系统版本匹配,若不匹配，关闭之前版本启动匹配版本
                        if (version != await GetAgentVersion(url))
                        {
                            // StopAgent throws if the old agent still answers after its polling,
                            // and the catch below logs and rethrows that.
                            await StopAgent(url);
                            needStartNewService =
                                true;
                        }
                    }
                    else
                    {
                        needStartNewService =
                            true;
                    }
                }

                if (needStartNewService)
                {
                    // The chosen port may have been taken since it was picked or since the last
                    // agent stopped; a fresh free port is used instead, and the address service
                    // is updated to hold it.
                    if (!_portUtilities.IsPortAvailable(_outlookAgentUrlPort))
                    {
                        // Called without the 8086 list used above; the address service is updated
                        // so later URL lookups point at the new port.
                        _outlookAgentUrlPort = _portUtilities.GetAvailableTcpPort();
                        _outlookAgentAddressService.SetOutlookAgentUrlAddress(OutlookSyncConstants.Host,
                            _outlookAgentUrlPort);
                    }

                    _logger.LogInformation($"启动Outlook操作实例(位数{version}),端口{_outlookAgentUrlPort}," +
                                           $"允许启动多个实例{Global.Global.AllowMultipleOutlookAgent}");
                    // The returned bitness is ignored; the multiple-agent setting is forwarded to
                    // the launched process.
                    await StartAgent(_outlookAgentUrlPort, version, allowMultipleOutlookAgent: Global.Global.AllowMultipleOutlookAgent);
                }

                url = null;
            }
            catch (Exception e)
            {
                // Every failure, including a missing Outlook or a failed stop, is logged and
                // rethrown with its original stack.
                _logger.LogError(e, "CheckAgent错误");
                throw;
            }
        }

        /// <summary>
        /// 关闭会话
        /// </summary>
        /// <param name="url"></param>
        public async Task CloseSession(string url)
        {
            // Sends a PUT with an empty JSON object; no query parameters are added.
            var relativeUrl = "api/Manage/closesession";
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            using var httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(url);
            var fullUrl = QueryHelpers.AddQueryString(relativeUrl, parameters);
            var responseMsg = await httpClient.PutAsJsonAsync(fullUrl, new { });
            responseMsg.EnsureSuccessResponse();
        }

        
        /// <summary>
        /// 检查Outlook客户端操作实例是否已经启动
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public async Task<bool> IsAgentRunning(string url)
        {
            var relativeUrl = "api/Manage/bitversion";
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            try
            {
                using var httpClient = new HttpClient();
                httpClient.BaseAddress = new Uri(url);
                var fullUrl = QueryHelpers.AddQueryString(relativeUrl, parameters);
                var responseMsg = await httpClient.GetAsync(fullUrl);
                responseMsg.EnsureSuccessResponse();
                // The agent counts as running only when the endpoint succeeds and returns a
                // non-default bitness value.
                return !(await responseMsg.Content.ReadAsAsync<int>()).IsDefault();
            }
            catch (Exception)
            {
                // A bad URL, refused connection, non-success status or unreadable body all mean
                // "not running".
                return false;
            }
        }

        /// <summary>
        /// 获取Outlook操作实例的版本
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public async Task<int> GetAgentVersion(string url)
        {
            // Same endpoint as IsAgentRunning, but here failures propagate to the caller instead
            // of becoming a value.
            var relativeUrl = "api/Manage/bitversion";
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            using var httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(url);
            var fullUrl = QueryHelpers.AddQueryString(relativeUrl, parameters);
            var responseMsg = await httpClient.GetAsync(fullUrl);
            responseMsg.EnsureSuccessResponse();
            return await responseMsg.Content.ReadAsAsync<int>();
        }


        /// <summary>
        /// 启动Outlook操作实例
        /// </summary>
        public async Task<int> StartAgent(int port, int bitVersion, string fullFileName = null, bool allowMultipleOutlookAgent = false)
        {
            // A given file name skips the bitness lookup entirely; bitVersion is then only
            // returned and not checked.
            var fullName = fullFileName;
            if (string.IsNullOrWhiteSpace(fullName))
            {
                var curPath = AppDomain.CurrentDomain.BaseDirectory;
                string relativeDir;
                string relativeFileName;
                switch (bitVersion)
                {
                    case 32:
                        relativeDir = OutlookAgentInstanceConstants.X86StartPosition;
                        relativeFileName = "PELDEBEX.Client.Outlook.x86.exe";
                        break;
                    case 64:
                        relativeDir = OutlookAgentInstanceConstants.X64StartPosition;
                        relativeFileName = "PELDEBEX.Client.Outlook.x64.exe";
                        break;
                    default:
                        _logger.LogError($"位数{bitVersion}错误");
                        // Only 32 and 64 map to an executable, and only when no explicit file name
                        // was passed.
                        throw new ArgumentOutOfRangeException(nameof(bitVersion));
                }

                // Example: a bitVersion of 64 resolves to the base directory, then
                // X64StartPosition, then PELDEBEX.Client.Outlook.x64.exe.
                fullName = Path.Combine(curPath, relativeDir, relativeFileName);
            }

            // Returns once the process is started, not once the agent is listening, so an
            // immediate request to it may still fail. A bool interpolates as True or False in the
            // arguments.
            await Task.Run(()=> Process.Start(fullName, $"-p {port} -debug {allowMultipleOutlookAgent}"));
            return bitVersion;
        }

        /// <summary>
        /// 停止Outlook操作实例
        /// </summary>
        public async Task StopAgent(string url)
        {
            IDictionary<string, string> parameters = new Dictionary<string, string>();

            // Because of the leading slash, this resolves against the root of BaseAddress,
            // dropping any path part of the base URL, unlike the other endpoints here.
            var relativeUrl = "/api/Manage/closeprocess";
            using var httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(url);
            var fullUrl = QueryHelpers.AddQueryString(relativeUrl, parameters);
            HttpResponseMessage responseMsg = null;
            try
            {
                responseMsg = await httpClient.PutAsJsonAsync(fullUrl, new {});
            }
            catch (HttpRequestException)
            {
                // The agent may end before its answer (202) is sent; the polling below tells whether it stopped.
            }
            // Checked only when a reply arrived; a dropped connection falls through to the
            // polling.
            responseMsg?.EnsureSuccessResponse();
            var i = 0;
            var running = true;

            // Up to 10 probes 500 ms apart, so the wait is bounded at roughly five seconds.
            for (; i < 10; i++)
            {
                running = await IsAgentRunning(url);
                if(!running)
                    break;
                await Task.Delay(500);
            }

            if (running)
            {
                // Still answering after every probe, so the stop is reported as failed.
                throw new ApplicationException("Close outlook service failure");
            }
        }

        /// <summary>
        /// 初始化 Profile,
        /// </summary>
        public async Task InitProfile(string url, string profile, string passWord)
        {
            var relativeUrl = "api/Manage/initprofile";
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            using var httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(url);
            var fullUrl = QueryHelpers.AddQueryString(relativeUrl, parameters);
            // The profile is sent under the "path" key and the password under the "name" key of
            // the JSON body.
            var responseMsg = await httpClient.PutAsJsonAsync(fullUrl, new Dictionary<string,string>()
            {
                {"path", profile},
                {"name", passWord}
            });
            responseMsg.EnsureSuccessResponse();
        }
    }
}
