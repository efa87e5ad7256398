using NHibernate.Event;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// NHibernate 5 sessions carry no replication flag: the call's "ReplicateMode" header, which
    /// ObjectService.Save(obj, replicateMode) sets, says whether the session is replicating.
    /// </summary>
    public static class EventSourceExtension
    {
        public static bool RepliciationMode(this IEventSource session)
        {
            return ContextHeader.GetHeader<bool>("ReplicateMode");
        }
    }
}
