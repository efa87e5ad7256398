/*
 * Loads all phone stages into the shared PhoneGlobal.PhoneStages list, sorted by OrderIndex, once
 * at initialization and again each time the PhoneExtensionNumber event fires.
 */
using System.Collections.Generic;
using System;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
using System.Linq;
namespace PELDEBEX.Client.Panel
{
	[Module("Phone.Modules.Global")]
	public sealed class PhoneGlobalModule : BaseClass
	{
		private static readonly object _lockObject = new object();
		public override void Initialize()
		{
			base.Initialize();
			using (TimedLock.Lock(_lockObject))
			{
				OnProcessPhoneExtensionInfo("PhoneExtensionNumber", this, EventArgs.Empty);
			}
			// Registration follows the first load, so the event cannot start a reload before the
			// initial list exists.
			RegisterHandlers();
		}
		public override void RegisterHandlers()
		{
			base.RegisterHandlers();
			ModuleInfoCollection.DefaultModule.AddSupportedEvent("PhoneExtensionNumber", OnProcessPhoneExtensionInfo, true);
		}
		private EventArgs OnProcessPhoneExtensionInfo(string eventName, object sender, EventArgs e)
		{
			using (TimedLock.Lock(_lockObject))
			{
				// The property gets a new list instead of an in-place update, so code holding the
				// previous list keeps its own copy.
				PhoneGlobal.PhoneStages = ((IEnumerable<PhoneStage>)ServerProvider.Server.PhoneStageDB.LoadAll()).OrderBy(n =>
				{
					return n.OrderIndex;
				}).ToList();
			}
			return EventArgs.Empty;
		}
	}
}
