/*
 * Serves sessions through the generic object service as a single WCF instance that handles calls
 * concurrently, so any added state must tolerate parallel access.
 */
using System;
using System.Linq;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SessionService : ObjectService<Session>, ISessionService
    {
        public SessionService(ISessionDao sessionDao)
            : base(sessionDao)
        {
        }
    }
}
