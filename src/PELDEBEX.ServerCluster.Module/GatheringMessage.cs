/*
 * Wraps a GatheringListView together with an EntityMessageType by passing both to BaseMessage. The
 * parameterless constructor leaves both to the base.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class GatheringMessage : BaseMessage<GatheringListView>
    {
        public GatheringMessage()
        {
        }

        public GatheringMessage(GatheringListView gatheringListView, EntityMessageType entityMessageType)
            : base(gatheringListView, entityMessageType)
        {
        }
    }
}
