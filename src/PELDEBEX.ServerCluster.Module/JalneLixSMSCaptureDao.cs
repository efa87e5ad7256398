/*
 * Data-access object for JalneLixSMSCapture records; all of its behavior comes from the generic
 * ObjectDao base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class JalneLixSMSCaptureDao : ObjectDao<JalneLixSMSCapture>, IJalneLixSMSCaptureDao
    {
    }
}
