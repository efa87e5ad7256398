/*
 * Lists six call outcomes; Unknown comes first, so it is the default value zero.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public enum PhoneStatus
    {
        Unknown, Answered, NoAnswer, Failed, Busy, Canceled
    }
}
