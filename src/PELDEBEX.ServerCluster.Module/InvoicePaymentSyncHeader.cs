//+:cnd:noEmit
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// Synchronization header data object partial class associated with the Origin [InvoicePayment].
	/// Generated from [Jalrinex.Accounting.Tasks.I.DataObjects.SyncSlave]
	/// DataObject Sync Header entity class instance.
	/// For the full featured entity object instance for this entity [InvoicePayment]
	/// See the class [InvoicePayment]
	/// </summary>
	/// <remarks>
	/// Date of Entity Model : 2015-12-21 10:01:02
	/// </remarks>
	[Serializable]
	[DataContract]
	public class InvoicePaymentSyncHeader : GuidIdSyncHeader
	{
		//+:cnd:noEmit
		//+:cnd:noEmit
	}
}
