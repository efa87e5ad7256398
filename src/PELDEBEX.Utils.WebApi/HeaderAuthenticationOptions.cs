/*
 * Adds a settable Realm string to the standard scheme options.
 */
using Microsoft.AspNetCore.Authentication;

namespace PELDEBEX.Utils.WebApi
{
    public class HeaderAuthenticationOptions : AuthenticationSchemeOptions
    {
        public string Realm { get; set; }
    }
}
