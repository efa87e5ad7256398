/*
 * Base class for setting up JWT bearer authentication. Subclasses supply only the bearer options,
 * and this class registers the scheme as the default for both authentication and challenge, then
 * adds the authentication middleware.
 */
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace PELDEBEX.Utils.WebApi
{
    public abstract class DefaultJwtBearerAuthenticationConfigureService : IAuthenticationConfigureService
    {
        protected DefaultJwtBearerAuthenticationConfigureService() { }

        /// <summary>
        /// Subclasses must return a non-null action, because it is invoked without a null check
        /// when the bearer options are configured.
        /// </summary>
        protected abstract Action<JwtBearerOptions> JwtBearOptionsAction { get; }

        public Action<IServiceCollection> ServiceCollectionAction => (services) =>
        {
            services
                .AddAuthentication(options =>
                {
                    // Both defaults use the same scheme, so unauthenticated requests are
                    // challenged by the same handler that reads the token.
                    options.DefaultAuthenticateScheme = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(1512);
                    options.DefaultChallengeScheme = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(1512);
                })
                .AddJwtBearer(e =>
                {
                    // The property is read when the options are built, not when this registration
                    // lambda runs.
                    JwtBearOptionsAction.Invoke(e);
                });
        };

        public Action<IApplicationBuilder> ApplicationConfigureAction => (app) =>
        {
            app.UseAuthentication();
        };
    }
}
