/*
 * Binds the generic entity service to calendar types and passes the REST client to the base class.
 */
using PELDEBEX.Client.Outlook;

namespace PELDEBEX.Client.Outlook.Manager
{
    public class OutlookCalendarService : OutlookEntityService<OutlookCalendar, OutlookCalendarHeader>, IOutlookCalendarService
    {
        /// <summary>
        /// The route name is the only member that differs from the sibling entity services.
        /// </summary>
        protected override string Route => "Calendar";

        public OutlookCalendarService(IRestApiService restApiService) : base(restApiService) { }
    }
}
