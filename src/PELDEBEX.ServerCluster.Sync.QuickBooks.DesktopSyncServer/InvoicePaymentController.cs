/*
 * Exposes invoice payments over HTTP, with each action passing its input to the injected invoice
 * payment service and turning the outcome into a response. Search and Get return 404 when the
 * service yields null, and JSON otherwise. Post and Put serialize whatever the service returns.
 * Every action catches any exception, logs it, and returns a bare 500. The static logger is
 * created once in the static constructor and shared by all instances.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks {
    using Microsoft.AspNetCore.Mvc;
    using System;
    using Microsoft.Extensions.Logging;
    using System.Reflection;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.Utils.Common;
    using PELDEBEX.Utils.WebApi;

    /// <summary>
    /// The [Controller] token becomes the class name without its "Controller" suffix, so GET
    /// api/InvoicePayment/abc reaches Get with id "abc".
    /// </summary>
    [Route("api/[Controller]")]
    public class InvoicePaymentController : Controller {
        /// <summary>
        /// Being static, this is assigned by the static constructor before any instance or action
        /// can use it.
        /// </summary>
        private static readonly ILogger Logger;
        private readonly IInvoicePaymentService invoicePaymentService;
        private readonly IContactService contactService;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InvoicePaymentController(IContactService contactService, IInvoicePaymentService invoicePaymentService) {
            this.contactService = contactService;
            this.invoicePaymentService = invoicePaymentService;
        }

        /// <summary>
        /// The datetime route constraint means a segment that does not parse as a date fails to
        /// match this route, so the action is never invoked for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [HttpGet("Search/{modifiedAfter:datetime}")]
        public async Task<IActionResult> Search(DateTime modifiedAfter) {
            Logger.LogInformation($"Getting all qbcustomer modified after {modifiedAfter}.");
            try {
                var customers = await this.invoicePaymentService.LoadAll(modifiedAfter);
                // Only null yields 404; an empty collection from the service is still returned as
                // JSON with status 200.
                if (customers == null)
                    return this.NotFound();
                else
                    return new JsonResult(customers);

            } catch (Exception ex) {
                Logger.LogError(ex, "Error getting recent Contact definitions");
                // The response carries no body or error detail, so the logged exception is the
                // only record of the cause.
                return this.StatusCode(500);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(string id) {
            try {
                // The id is the raw route segment, passed to the service unchanged.
                var qbcustomer = await this.invoicePaymentService.Get(id);
                if (qbcustomer == null)
                    return this.NotFound();
                else
                    return new JsonResult(qbcustomer);

            } catch (Exception ex) {
                Logger.LogError(ex, "Error getting recent Contact definitions");
                return this.StatusCode(500);
            }
        }

        /// <summary>
        /// The request body is bound from JSON into a QuickBooksPaymentAgent, which is handed to
        /// the service without any check here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody]QuickBooksPaymentAgent qbcustomer) {
            Logger.LogInformation("Getting specific qbcustomer.");
            try {
                // Whatever Save returns, including null, is serialized with status 200, so this
                // action has no not-found case.
                var ret = await this.invoicePaymentService.Save(qbcustomer);
                return new JsonResult(ret);
            }
            catch (Exception ex) {
                Logger.LogError(ex, "Error getting specific Contact.");
                return this.StatusCode(500);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [HttpPut]
        public async Task<IActionResult> Put([FromBody]QuickBooksPaymentAgent qbcustomer) {
            Logger.LogInformation("Getting specific qbcustomer.");
            try {
                // The route has no id, so the identity of the payment to update can come only from
                // the body.
                var ret = await this.invoicePaymentService.Update(qbcustomer);
                return new JsonResult(ret);
            } catch (Exception ex) {
                Logger.LogError(ex, "Error getting specific Contact.");
                return this.StatusCode(500);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(string id) {
            try {
                // The response is 200 when the delete does not throw, with no not-found case.
                await this.invoicePaymentService.Delete(id);
                return this.StatusCode(200);
            }
            catch (Exception ex) {
                Logger.LogError(ex, "Error getting recent Contact definitions");
                return this.StatusCode(500);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static InvoicePaymentController() {
            // Inside the static constructor, GetCurrentMethod returns that constructor, so
            // DeclaringType is this controller and the logger is created for this class.
            Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);
        }

    }
}
