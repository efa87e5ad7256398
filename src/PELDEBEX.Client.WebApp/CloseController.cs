/*
 * Serves a single GET endpoint that replies with a fixed HTML notice saying the process can be
 * closed.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;

namespace PELDEBEX.Client.WebApp
{
    [ApiController]
    [Route("api/[controller]")]
    public class CloseController : Controller
    {
        [HttpGet]
        public async Task<IActionResult> Close()
        {
            // This awaits a task that has already finished, so the method completes at once.
            await Task.CompletedTask;
            return Content("Process can already be closed.", "text/html; charset=utf-8");
        }
    }
}
