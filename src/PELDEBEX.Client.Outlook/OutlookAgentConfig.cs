/*
 * Declares an empty configuration type whose constructor only calls the base constructor.
 */
using PELDEBEX.Utils.WebApi;
using PELDEBEX.Utils.AutoFacDependencyInjection;
using PELDEBEX.Utils.Redemption;

namespace PELDEBEX.Client.Outlook
{
    public class OutlookAgentConfig
    {
        public OutlookAgentConfig() : base()
        {
        }
    }
}
