namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    using PELDEBEX.ServerCluster;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// Represents Roster Message.
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class RosterMessage : BaseMessage<RosterListView>
    {
        /// <summary>
        /// Initializes a new instance of the RosterMessage class.
        /// </summary>
        public RosterMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the RosterMessage class with specified parameters.
        /// </summary>
        /// <param name="rosterListView">RosterListView item.</param>
        /// <param name="messageType">The message Type.</param>
        public RosterMessage(RosterListView rosterListView, EntityMessageType messageType)
            : base(rosterListView, messageType)
        {
        }
    }
}
