/*
 * Exposes the contact service over HTTP: each action passes its route or body value to one
 * IContactService call, turns a null lookup into 404, returns results as JSON, and turns any
 * thrown exception into a logged 500 with no body. The service is injected per controller
 * instance, while the logger is static and shared by all instances.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Reflection;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Route("api/[Controller]")]
    public class ContactController : Controller
    {
        /// <summary>
        /// Inside a static field initializer the current method is the type's static constructor,
        /// so DeclaringType yields ContactController as the logger category.
        /// </summary>
        private static readonly Microsoft.Extensions.Logging.ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IContactService _contactService;
        public ContactController(IContactService contactService)
        {
            _contactService = contactService;
        }

        /// <summary>
        /// The datetime constraint means a segment that does not parse as a date never reaches this
        /// action; routing answers it instead.
        /// </summary>
        [HttpGet("Search/{modifiedAfter:datetime}")]
        public async Task<IActionResult> Search(DateTime modifiedAfter)
        {
            _logger.LogInformation($"Search for {nameof(QuickBooksContactHeader)} with modifiedAfter of {modifiedAfter}");

            try
            {
                var results = await _contactService.LoadAllHeader(modifiedAfter);

                // Only a null result gives 404; an empty collection is still returned as JSON with
                // status 200.
                if (results == null) return NotFound();

                return new JsonResult(results);
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, $"{nameof(Search)} - an error occurred retrieving List<{nameof(QuickBooksContactHeader)}>");

                return StatusCode(500);
            }
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get(string id)
        {
            try
            {
                var result = await _contactService.Get(id);

                // A null result from the service is the only not-found signal here.
                if (result == null) return NotFound();

                return new JsonResult(result);
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, $"{nameof(Get)} - an error occurred retrieving {nameof(QuickBooksCustomerAgent)}");

                return StatusCode(500);
            }
        }

        [HttpPost]
        public async Task<IActionResult> Post([FromBody] QuickBooksCustomerAgent qbcustomer)
        {
            // Logged before the try, so a missing body (null qbcustomer) must not throw here; it
            // would escape the 500 handler.
            _logger.LogInformation($"Add {qbcustomer?.Id}");
            _logger.LogInformation($"Add {qbcustomer?.FirstName}");

            try
            {
                // Unlike Get and Search, the Save result is not checked for null before being
                // returned.
                var result = await _contactService.Save(qbcustomer);

                return new JsonResult(result);
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, $"{nameof(Post)} - an error occurred adding {nameof(QuickBooksCustomerAgent)}");

                return StatusCode(500);
            }
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] QuickBooksCustomerAgent entity)
        {
            // Same as Post: logging sits outside the try, so a null entity must not throw here.
            _logger.LogInformation($"Save {entity?.FullName}");

            try
            {
                // Update receives only the body entity; no route value identifies the record being
                // changed.
                var result = await _contactService.Update(entity);

                return new JsonResult(result);
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, $"{nameof(Put)} - an error occurred saving {nameof(QuickBooksCustomerAgent)}");

                return StatusCode(500);
            }
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(string id)
        {
            try
            {
                await _contactService.Delete(id);

                // The service call returns nothing to inspect, so an unknown id still yields 200
                // unless Delete throws.
                return StatusCode(200);
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, $"{nameof(Delete)} - an error occurred deleting {nameof(QuickBooksCustomerAgent)}");

                return StatusCode(500);
            }
        }
    }
}
