/*
 * Registers ErrorHandlingMiddleware at the point of the call, so it covers only components added
 * afterwards.
 */
using Microsoft.AspNetCore.Builder;

namespace PELDEBEX.Utils.WebApi
{
    public static class ErrorHandlingMiddlewareExtensions
    {
        public static IApplicationBuilder UseErrorHandlingMiddleware(this IApplicationBuilder builder)
        {
            return builder.UseMiddleware<ErrorHandlingMiddleware>();
        }
    }
}
