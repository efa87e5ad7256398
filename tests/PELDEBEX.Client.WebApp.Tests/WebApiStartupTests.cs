/*
 * Hosts the library's Startup on a free loopback port under an "/agent/" path. An Autofac
 * container supplies a header-based authentication service and names this test assembly as the
 * place to look for controllers. The anonymous action answers without any headers. The protected
 * action answers 401 until a Token header is sent, and then returns the signed-in user id as JSON.
 * The host is stopped in all cases, so the port is released even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.Utils.WebApi;
using Xunit;

namespace PELDEBEX.Client.WebApp.Tests
{
    /// <summary>
    /// Signs in any request whose headers contain a "Token" key, whatever its value. It sets
    /// Thread.CurrentPrincipal to a principal whose NameIdentifier is "user-1". The
    /// NameValueCollection and Guid overloads throw NotSupportedException if they are called.
    /// </summary>
    public class HeaderAuthenticationService : IAuthenticationService
    {
        public bool Authorize(IDictionary<string, IList<string>> headers)
        {
            if (!headers.ContainsKey("Token"))
                return false;
            // The non-empty authentication type "Header" makes ClaimsIdentity.IsAuthenticated
            // true. An identity built without an authentication type would count as anonymous.
            Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.NameIdentifier, "user-1") }, "Header"));
            return true;
        }

        public bool Authorize(NameValueCollection headers) => throw new NotSupportedException();

        public bool Authorize(Guid userId, string token, string signature) => throw new NotSupportedException();
    }

    [Route("api/[controller]")]
    public class ProbeController : Controller
    {
        [HttpGet("open"), AllowAnonymous]
        public IActionResult Open() => new JsonResult("open");

        [HttpGet("user")]
        public IActionResult UserId() => new JsonResult(HttpContextHelper.GetLoginUserId(HttpContext.User));
    }

    /// <summary>
    /// The library's own Startup (the Outlook and QuickBooks agents run on it): every action needs
    /// the user that IAuthenticationService signs in from the request headers, unless AllowAnonymous;
    /// a URL with a path (an HTTP.sys prefix) serves below that path on Kestrel too.
    /// </summary>
    public class WebApiStartupTests
    {
        [Fact]
        public async Task ActionsNeedTheUserThatTheHeadersSignIn()
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<HeaderAuthenticationService>().As<IAuthenticationService>();
            // Passing this test assembly's name is what lets the host discover ProbeController.
            builder.Register(c => new ControllerAssemblyService(new List<string> { typeof(ProbeController).Assembly.GetName().Name })).As<IControllerAssemblyService>();
            var port = Loopback.FreePort();
            // The URL carries a path, and the host must serve routes below it.
            var webApp = new Utils.WebApi.WebApp(new Utils.AutoFacDependencyInjection.ServiceProvider(builder), $"http://127.0.0.1:{port}/agent/");
            webApp.Start<Utils.WebApi.Startup>();
            try
            {
                // The BaseAddress keeps the trailing slash, so relative paths such as
                // "api/probe/open" resolve to "/agent/api/probe/open" rather than replacing the
                // "agent" segment.
                var client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/agent/") };
                Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("api/probe/open")).StatusCode);
                Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/probe/user")).StatusCode);

                client.DefaultRequestHeaders.Add("Token", "t");
                // JsonResult serializes the string, so the body is the quoted JSON string and not
                // the bare text.
                Assert.Equal("\"user-1\"", await client.GetStringAsync("api/probe/user"));
            }
            finally
            {
                webApp.Stop();
            }
        }
    }
}
