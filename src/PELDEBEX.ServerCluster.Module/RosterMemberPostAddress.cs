namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    using PELDEBEX.ServerCluster;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Property;

    /// <summary>
    /// Represents RosterMemberPostAddress.
    /// </summary>
    [System.Serializable]
    [DataContract]
    [Item("RosterMemberPostAddress", false, new string[] { "FullAddress", "IsDefault" })]
    public class RosterMemberPostAddress : PostAddress
    {
        #region Properties

        /// <summary>
        /// Gets or sets the roster member id.
        /// </summary>
        /// <value>
        /// The roster member id.
        /// </value>
        [Field("RosterMemberId")]
        [DataMember]
        public Guid RosterMemberId { get; set; }

        #endregion
        
        /// <summary>
        /// Initializes a new instance of the RosterMemberPostAddress.
        /// </summary>
        public RosterMemberPostAddress()
        {
        }
    }
}
