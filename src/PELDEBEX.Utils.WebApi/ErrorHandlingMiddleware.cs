/*
 * Wraps the rest of the request pipeline so that any exception escaping it is logged and answered
 * with status 500 and a JSON body that holds only the exception message.
 */
using System;
using System.Threading.Tasks;
using PELDEBEX.Utils.Json;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Utils.WebApi
{
    public class ErrorHandlingMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly ILogger<ErrorHandlingMiddleware> _logger;

        public ErrorHandlingMiddleware(RequestDelegate next, ILoggerFactory loggerFactory)
        {
            this._next = next;
            this._logger = loggerFactory.CreateLogger<ErrorHandlingMiddleware>();
        }

        public async Task Invoke(HttpContext context)
        {
            try
            {
                await this._next(context);
            }
            catch (Exception exception)
            {
                this._logger.LogError(exception, "Exception occured");
                await this.HandleExceptionAsync(context, exception);
            }
        }

        private async Task HandleExceptionAsync(HttpContext context, Exception exception)
        {
            // Clearing drops any status, headers and buffered body set downstream before the error
            // is written.
            context.Response.Clear();
            context.Response.StatusCode = 500;
            context.Response.ContentType = "application/json; charset=utf-8";
            // Only the message is exposed, while the stack trace and exception type stay in the
            // log.
            var error = new { Message = exception.Message };
            var jsonContent = error.ToJson();
            await context.Response.WriteAsync(jsonContent);
        }
    }
}
