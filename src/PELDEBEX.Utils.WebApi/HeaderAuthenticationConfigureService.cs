/*
 * Sets up header-based authentication. It registers the given authentication service as a
 * singleton, adds a header scheme handled by HeaderAuthenticationHandler with a fixed realm, and
 * adds the authentication middleware. The services must be registered first, because the
 * middleware needs the scheme to be present.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace PELDEBEX.Utils.WebApi
{
    public class HeaderAuthenticationConfigureService : IAuthenticationConfigureService
    {
        private readonly IAuthenticationService _authenticationService;

        public HeaderAuthenticationConfigureService(IAuthenticationService authenticationService)
        {
            _authenticationService = authenticationService;
        }

        public Action<IServiceCollection> ServiceCollectionAction => (services) =>
        {
            // The instance passed to the constructor is shared as a singleton, so every request
            // uses the same object.
            services.AddSingleton<IAuthenticationService>(_authenticationService);

            // The name passed to AddAuthentication becomes the default scheme, so requests are
            // authenticated by it without naming a scheme.
            Microsoft.AspNetCore.Authentication.AuthenticationBuilder builder = services.AddAuthentication(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(0));
            AddHeader(builder, options =>
            {
                options.Realm = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(1496);
            });
        };

        public Action<IApplicationBuilder> ApplicationConfigureAction => (builder) =>
        {
            builder.UseAuthentication();
        };



        private void AddHeader(Microsoft.AspNetCore.Authentication.AuthenticationBuilder builder, Action<HeaderAuthenticationOptions> configureOptions)
        {
            // Uses the same call as the default scheme name, so the handler registered here is the
            // default one.
            AddHeader(builder, j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(0), configureOptions);
        }

        private void AddHeader(Microsoft.AspNetCore.Authentication.AuthenticationBuilder builder, string authenticationScheme, Action<HeaderAuthenticationOptions> configureOptions)
        {
            // The post-configure step runs after configureOptions, so it sees the realm already
            // set.
            builder.Services.AddSingleton<Microsoft.Extensions.Options.IPostConfigureOptions<HeaderAuthenticationOptions>, HeaderAuthenticationPostConfigureOptions>();
            builder.AddScheme<HeaderAuthenticationOptions, HeaderAuthenticationHandler>(authenticationScheme, configureOptions);
        }
    }
}
