/*
 * Binds the generic entity service to email types and hands the REST client to the base class.
 */
using PELDEBEX.Client.Outlook;

namespace PELDEBEX.Client.Outlook.Manager
{
    public class OutlookEmailService : OutlookEntityService<OutlookEmail, OutlookEmailHeader>, IOutlookEmailService
    {
        /// <summary>
        /// The route name is the sole override, matching the pattern of the sibling services.
        /// </summary>
        protected override string Route => "Email";

        public OutlookEmailService(IRestApiService restApiService) : base(restApiService) { }
    }
}
