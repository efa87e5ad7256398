/*
 * Calls each endpoint of the running web app over HTTP. One shared WebAppProcess serves most
 * tests. The close and port tests start their own process, because one ends the program and the
 * other needs a particular port argument. Each access-code test stores a code under a fresh
 * request id with one GET to thirdpartyaccesscode, which answers with a redirect to /login. It
 * then reads the code back with a GET to thirdpartyaccesscodeinfo. The client does not follow
 * redirects, so the 302 is what the test sees. Failures come back as 500 with a JSON body.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace PELDEBEX.Client.WebApp.Tests
{
    /// <summary>
    /// Each job of the local web app, through the program started as `mono PELDEBEX.Client.WebApp.exe --WebApp-Port N`.
    /// </summary>
    public class WebAppLauncherTests : IClassFixture<WebAppProcess>
    {
        private readonly HttpClient _client;

        public WebAppLauncherTests(WebAppProcess webApp)
        {
            _client = webApp.Client;
        }

        /// <summary>
        /// Asserts the status before reading the body, so an unexpected status fails here rather
        /// than later in JSON parsing.
        /// </summary>
        private async Task<string> Get(string url, HttpStatusCode expected)
        {
            var response = await _client.GetAsync(url);
            Assert.Equal(expected, response.StatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task IsRunningAnswersTrueAndCloseAnswersItsPage()
        {
            // The isRunning body is the JSON literal true, and the close page answers with plain
            // text.
            Assert.Equal("true", await Get("api/manage/isRunning", HttpStatusCode.OK));
            Assert.Equal("Process can already be closed.", await Get("api/close", HttpStatusCode.OK));
        }

        [Fact]
        public async Task CloseProcessEndsTheProgramWithExitCodeZero()
        {
            // This test needs its own process, because closeprocess ends the program, and the
            // shared fixture process must keep serving the other tests.
            using (var webApp = new WebAppProcess())
            {
                // The reply (202) may be cut off, as the process ends as soon as it has stopped.
                await Record.ExceptionAsync(() => webApp.Client.PutAsync("api/manage/closeprocess", new StringContent("")));

                Assert.True(webApp.Process.WaitForExit(30000));
                Assert.Equal(0, webApp.Process.ExitCode);
            }
        }

        [Fact]
        public async Task PortOutsideItsRangeFallsBackTo8087()
        {
            // Passes "7999" as the port argument but waits on 8087. The program is expected to
            // reject 7999 and listen on 8087 instead, and the test fails if nothing answers there
            // within the start timeout.
            using (var webApp = WebAppProcess.Start(8087, "7999"))
            {
                Assert.Equal(HttpStatusCode.OK, (await webApp.Client.GetAsync("api/manage/isRunning")).StatusCode);
            }
        }

        [Fact]
        public async Task MicrosoftAccessCodeIsHandedBackByRequestId()
        {
            // A fresh Guid keeps this entry apart from the entries of other tests on the shared
            // process, since storing the same id twice fails (see the last test).
            var requestId = Guid.NewGuid();
            var capture = await _client.GetAsync($"api/thirdpartyaccesscode/{requestId}?thirdPartyProvider=Microsoft&accessCode=code-1&state=s");
            Assert.Equal(HttpStatusCode.Redirect, capture.StatusCode);
            Assert.Equal("/login", capture.Headers.Location.OriginalString);

            var info = JObject.Parse(await Get($"api/thirdpartyaccesscodeinfo/{requestId}", HttpStatusCode.OK));

            Assert.True((bool)info["isSuccessful"]);
            Assert.Equal("code-1", (string)info["accessCodeInfo"]["accessCode"]);
        }

        [Fact]
        public async Task QuickBooksOnlineAccessCodeKeepsACallbackUrlEntry()
        {
            var requestId = Guid.NewGuid();
            // With the QuickBooksOnline provider value and a realmId, the stored info gains an
            // extraData entry named CallbackUrl next to the access code.
            await Get($"api/thirdpartyaccesscode/{requestId}?thirdPartyProvider=QuickBooksOnline&accessCode=code-2&realmId=42", HttpStatusCode.Redirect);

            var info = JObject.Parse(await Get($"api/thirdpartyaccesscodeinfo/{requestId}", HttpStatusCode.OK));

            Assert.Equal("code-2", (string)info["accessCodeInfo"]["accessCode"]);
            Assert.NotNull(info["accessCodeInfo"]["extraData"]["CallbackUrl"]);
        }

        [Fact]
        public async Task ProviderErrorIsHandedBackAsFailure()
        {
            var requestId = Guid.NewGuid();
            // With isError=true, the entry is stored as a failure whose error is errorMessage.
            // accessCodeInfo is null even though an accessCode was sent.
            await Get($"api/thirdpartyaccesscode/{requestId}?thirdPartyProvider=Google&isError=true&errorMessage=access_denied&accessCode=ignored", HttpStatusCode.Redirect);

            var info = JObject.Parse(await Get($"api/thirdpartyaccesscodeinfo/{requestId}", HttpStatusCode.OK));

            Assert.False((bool)info["isSuccessful"]);
            Assert.Equal("access_denied", (string)info["error"]);
            Assert.Equal(JTokenType.Null, info["accessCodeInfo"].Type);
        }

        [Fact]
        public async Task UnknownProviderAnswersTheJsonError()
        {
            // "9" is not a provider the endpoint accepts. The answer is 500, with a JSON Message
            // that names "Provider 9".
            var response = await _client.GetAsync($"api/thirdpartyaccesscode/{Guid.NewGuid()}?thirdPartyProvider=9&accessCode=x");

            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Equal("application/json", response.Content.Headers.ContentType.MediaType);
            Assert.Contains("Provider 9", (string)JObject.Parse(await response.Content.ReadAsStringAsync())["Message"]);
        }

        [Fact]
        public async Task RequestIdStoredTwiceAnswersTheJsonError()
        {
            var requestId = Guid.NewGuid();
            await Get($"api/thirdpartyaccesscode/{requestId}?thirdPartyProvider=Microsoft&accessCode=a", HttpStatusCode.Redirect);

            // Storing a second code under an id that already holds one fails with "RequestId
            // Already Exists". It does not overwrite the first code.
            var second = await _client.GetAsync($"api/thirdpartyaccesscode/{requestId}?thirdPartyProvider=Microsoft&accessCode=b");

            Assert.Equal(HttpStatusCode.InternalServerError, second.StatusCode);
            Assert.Contains("RequestId Already Exists", await second.Content.ReadAsStringAsync());
        }
    }
}
