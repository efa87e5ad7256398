/*
 * Exposes ASP.NET Core HTTP endpoints for invoice product records (QuickBooksInvoiceProductAgent):
 * a modified-since search, get, create, update and delete. Each action passes its route or body
 * value straight to the injected IInvoiceProductService and returns the result as JSON. Every
 * action catches any exception from the service, logs it and returns a bare 500. Search and Get
 * map a null result to 404.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// The [Controller] token becomes the class name without its "Controller" suffix, so every
    /// route here starts with api/InvoiceProduct.
    /// </summary>
    [Route("api/[Controller]")]
    public class InvoiceProductController : Controller
    {
        /// <summary>
        /// A single static logger is shared by all requests; its category comes from the declaring
        /// type, found by reflection.
        /// </summary>
        static readonly Microsoft.Extensions.Logging.ILogger _logger =
          AppLogger.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IInvoiceProductService _serv;

        public InvoiceProductController(IInvoiceProductService invoiceProductService)
        {
            _serv = invoiceProductService;
        }

        /// <summary>
        /// The datetime constraint means a segment that does not parse as a date never matches this
        /// route, so such a request is rejected by routing and never reaches the action.
        /// </summary>
        [HttpGet("Search/{modifiedAfter:datetime}")]
        public async Task<IActionResult> Search(DateTime modifiedAfter)
        {
            _logger.LogInformation($"Search modifiedAfter: {modifiedAfter}");
            try
            {
                var entity = await _serv.LoadAll(modifiedAfter);
                // Only null gives 404; an empty collection is still returned as JSON with status
                // 200.
                if (entity == null)
                    return NotFound();
                return new JsonResult(entity);
            }

            catch (Exception ex)
            {
                _logger.LogError(ex, "An Error has occurred Loading List");
                return StatusCode(500);
            }
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get(string id)
        {
            try
            {
                var entity = await _serv.Get(id);
                if (entity == null)
                    return NotFound();
                return new JsonResult(entity);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "An Error has occurred Getting item. Id : ");
                return StatusCode(500);
            }
        }

        [HttpPost]
        public async Task<IActionResult> Post([FromBody]QuickBooksInvoiceProductAgent qbcustomer)
        {
            // This runs before the try block, so a missing or unparsable body must not throw here;
            // it would not get the 500 handling.
            _logger.LogInformation("Creating new Entity. Id : " + qbcustomer?.Id);
            try
            {
                // Unlike Get, no null check is made; whatever Save returns is written out as JSON.
                QuickBooksInvoiceProductAgent entitySaved = await _serv.Save(qbcustomer);
                return new JsonResult(entitySaved);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "An Error has occurred Saving. Entity : ");
                return StatusCode(500);
            }
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody]QuickBooksInvoiceProductAgent entity)
        {
            // Same as in Post: this runs before the try block, so a null body must not throw here.
            _logger.LogInformation("Updating Entity. Id : " + entity?.Id);
            try
            {
                QuickBooksInvoiceProductAgent entityupdated = await _serv.Update(entity);
                return new JsonResult(entityupdated);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "An Error has occurred Updating. Entity : ");
                return StatusCode(500);
            }
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(string id)
        {
            try
            {
                await _serv.Delete(id);
                // Success is reported as 200 with no body whenever Delete completes without
                // throwing, whether or not an item with that id existed.
                return StatusCode(200);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "An Error has occurred Deleting item. Id : ");
                return StatusCode(500);
            }
        }
    }
}
