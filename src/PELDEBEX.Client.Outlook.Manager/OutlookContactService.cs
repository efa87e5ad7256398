/*
 * Binds the generic entity service to contact types and hands the REST client to the base class.
 */
using PELDEBEX.Client.Outlook;

namespace PELDEBEX.Client.Outlook.Manager
{
    public class OutlookContactService : OutlookEntityService<OutlookContact, OutlookContactHeader>, IOutlookContactService
    {
        /// <summary>
        /// The route name is the sole override, shared in shape with the sibling services.
        /// </summary>
        protected override string Route => "Contact";

        public OutlookContactService(IRestApiService restApiService) : base(restApiService) { }
    }
}
