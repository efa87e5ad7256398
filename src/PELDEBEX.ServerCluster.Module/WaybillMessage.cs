/*
 * Carries a WaybillListView together with an EntityMessageType by passing both to BaseMessage;
 * beyond its two constructors the class adds no members of its own.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;


namespace PELDEBEX.ServerCluster.Module {
	#region WaybillMessage
	[Serializable]
	[DataContract]
	public class WaybillMessage : BaseMessage<WaybillListView> {
    #region Constructor
		public WaybillMessage() : base() { }

        public WaybillMessage(WaybillListView waybillListView, EntityMessageType messageType)
            : base(waybillListView, messageType)        
        {
        }
		#endregion
	}

	#endregion
}
