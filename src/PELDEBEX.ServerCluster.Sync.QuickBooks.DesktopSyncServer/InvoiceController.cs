/*
 * Exposes invoice search, read, create, update and delete over HTTP under api/Invoice, and hands
 * each request to the injected IInvoiceService held in _model. Each action awaits one service call
 * and turns any exception into a logged 500 with no body. All actions except Delete also map a
 * null result to 404 and wrap any other result in a JsonResult. The only shared state is a static
 * logger, built once in the static constructor.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Route("api/[Controller]")]
    public class InvoiceController : Controller
    {
        /// <summary>
        /// NoInlining keeps MethodBase.GetCurrentMethod reporting this constructor, so
        /// DeclaringType is InvoiceController when the logger is created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static InvoiceController()
        {
            _logger = PELDEBEX.Utils.Common.AppLogger.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);
        }

        private static readonly ILogger _logger;

        /// <summary>
        /// This is set by the constructor and never null-checked, so a null service shows up as a
        /// caught exception and a 500 in whichever action uses it first.
        /// </summary>
        private readonly IInvoiceService _model;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InvoiceController(IInvoiceService invoiceService)
        {
            this._model = invoiceService;
        }

        // GET: api/Invoice/Search/2018-04-11
        [HttpGet("Search/{modifiedAfter:datetime}")]
        public async Task<IActionResult> Search(DateTime modifiedAfter)
        {
            _logger.LogInformation($"API GET: Invoice/Search/{modifiedAfter}");

            try
            {
                IList<QuickBooksInvoiceHeader> entities
                    = await this._model.LoadAllHeader(modifiedAfter);
                // Only a null list becomes 404; an empty list still returns 200 with an empty JSON
                // array.
                if (entities == null)
                    return NotFound();

                return new JsonResult(entities);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error caught in controller.");
                return StatusCode(500);
            }
        }

        // GET: api/Invoice/1
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(string id)
        {
            try
            {
                QuickBooksInvoiceAgent entity = await this._model.Get(id);
                if (entity == null)
                    return NotFound();

                return new JsonResult(entity);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error caught in controller.");
                return StatusCode(500);
            }
        }

        // POST: api/Invoice
        [HttpPost]
        public async Task<IActionResult> Post([FromBody]QuickBooksInvoiceAgent entity)
        {
            // The null-conditional keeps this log line from failing when the body does not bind,
            // but the null entity is still passed on to Save.
            _logger.LogInformation("API POST: Invoice/" + entity?.InvoiceNumber);

            try
            {
                var result = await this._model.Save(entity);
                // A null from Save is reported as 404, not as a failed create.
                if (result == null)
                    return NotFound();

                return new JsonResult(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error caught in controller.");
                return StatusCode(500);
            }
        }

        // PUT: api/Invoice
        [HttpPut]
        public async Task<IActionResult> Put([FromBody]QuickBooksInvoiceAgent entity)
        {
            _logger.LogInformation("API PUT: Invoice/" + entity?.InvoiceNumber);

            try
            {
                var result = await this._model.Update(entity);
                // A null from Update is reported as 404, the same way as in Post.
                if (result == null)
                    return NotFound();

                return new JsonResult(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error caught in controller.");
                return StatusCode(500);
            }

        }

        // DELETE: api/Invoice/5
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(string id)
        {
            // This gives 200 whenever the service call completes without throwing; this action
            // never returns 404.
            try
            {
                await this._model.Delete(id);
                return StatusCode(200);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error caught in controller.");
                return StatusCode(500);
            }
        }
    }
}
