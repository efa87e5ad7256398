/*
 * Post-configuration step for the header scheme's options that leaves every value unchanged as
 * registered.
 */
using Microsoft.Extensions.Options;

namespace PELDEBEX.Utils.WebApi
{
    public class HeaderAuthenticationPostConfigureOptions : IPostConfigureOptions<HeaderAuthenticationOptions>
    {
        public void PostConfigure(string name, HeaderAuthenticationOptions options)
        {

        }
    }
}
