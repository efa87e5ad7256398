/*
 * Registers a header-based authentication scheme as the default scheme and adds the standard
 * authentication middleware to the pipeline. The scheme is backed by the caller's authentication
 * service, held as a singleton that HeaderAuthenticationHandler receives. Call
 * UseHeaderAuthentication before any component that needs the authenticated user.
 */
using PELDEBEX.Utils.WebApi;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.WebApi
{
    public static class HeaderAuthenticationExtensions
    {
        public static void AddHeaderAuthentication(this IServiceCollection services, IAuthenticationService authenticationService)
        {
            services.AddSingleton(authenticationService);
            var builder = services.AddAuthentication(HeaderAuthenticationDefaults.SchemeName);
            builder.Services.AddSingleton<IPostConfigureOptions<HeaderAuthenticationOptions>, HeaderAuthenticationPostConfigureOptions>();
            builder.AddScheme<HeaderAuthenticationOptions, HeaderAuthenticationHandler>(HeaderAuthenticationDefaults.SchemeName, o => o.Realm = "headerauthentication");
        }

        public static void UseHeaderAuthentication(this IApplicationBuilder app)
        {
            app.UseAuthentication();
        }
    }
}
