/*
 * Gives the Outlook task entity service its route, "Task", and otherwise relies on its generic
 * base class and the REST service passed into the constructor.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Outlook;

namespace PELDEBEX.Client.Outlook.Manager
{
    public class OutlookTaskService : OutlookEntityService<OutlookTask, OutlookTaskHeader>, IOutlookTaskService
    {
        protected override string Route { get { return "Task"; } }

        public OutlookTaskService(IRestApiService restApiService)
            : base(restApiService)
        {
        }
    }
}
