/*
 * Extends both object-service contracts for JalneLixSMSCapture, the second keyed by Guid, and adds
 * a bulk load by SMS ids.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSCaptureService :  IObjectService<JalneLixSMSCapture>, IObjectService<JalneLixSMSCapture,Guid>
    {
        Task<IList<JalneLixSMSCapture>> LoadAll(IEnumerable<string> smsIds);
    }
}
