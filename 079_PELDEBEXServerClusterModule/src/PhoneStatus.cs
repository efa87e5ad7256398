using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Service;
using PELDEBEX.ServerCluster.Dynamic;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Condition;
using PELDEBEX.ServerCluster.Core.Property;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Unknown is first and so is the default value 0; reordering the members changes any stored
    /// numbers.
    /// </summary>
    public enum PhoneStatus
    {
        Unknown, Answered, NoAnswer, Failed, Busy
    }
}
