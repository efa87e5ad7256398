/*
 * Two-valued SMS capture outcome; an unassigned value defaults to Failed.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public enum JalneLixSMSCaptureStatus
    {
        Failed,
        Success
    }
}
