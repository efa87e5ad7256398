/*
 * Keeps the client's invoice reference data in the static InvoiceGlobal in step with the server.
 * Initialize fills every cache once by calling each handler directly under a shared lock, then
 * RegisterHandlers ties the same handlers to named events on the default module so that later
 * changes reload them. Most handlers replace one InvoiceGlobal collection with a fresh LoadAll
 * from the server, and the template handler also reads the default template's file into the
 * preview string. The company handler takes its value from the event arguments and then fires a
 * follow-up action.
 */
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Accounting.Global;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
	[Module("Accounting.Modules.Global")]
	public sealed partial class InvoiceGlobalModule : BaseClass
	{
		private static readonly ILogger mLogger = AppLogger.CreateLogger(typeof(InvoiceGlobalModule));
		/// <summary>
		/// Static, so every instance and every handler shares this one lock around writes to
		/// InvoiceGlobal.
		/// </summary>
		private static readonly object LOCK = new object();

		public override void Initialize()
		{
			base.Initialize();
			using (TimedLock.Lock(LOCK))
			{
				// Each handler called here takes LOCK again inside its own body.
				SubscribeInvoiceStatusChangedHandler(SubscribeInvoiceStatusChangedHandlerEventName, this, EventArgs.Empty);
				SubscribeInvoiceProductChangedHandler(SubscribeInvoiceProductChangedHandlerEventName, this, EventArgs.Empty);
				SubscribeInvoiceTermChangedHandler(SubscribeInvoiceTermChangedHandlerEventName, this, EventArgs.Empty);
				SubscribeInvoiceTemplateChangedHandler(SubscribeInvoiceTemplateChangedHandlerEventName, this, EventArgs.Empty);
				SubscribeInvoiceDiscountChangedHandler(SubscribeInvoiceDiscountChangedHandlerEventName, this, EventArgs.Empty);
				SubscribeInvoicePaymentMethodChangedHandler(SubscribeInvoicePaymentMethodChangedHandlerEventName, this, EventArgs.Empty);
				// The company handler casts its arguments to InvoiceCompanyEventArgs, so it needs
				// a company loaded from the server here rather than EventArgs.Empty.
				var e = new InvoiceCompanyEventArgs(ServerProvider.Server.InvoiceCompanyDB.Get());
				SubscribeInvoiceCompanyChangedHandler(SubscribeInvoiceCompanyChangedHandlerEventName, this, e);
				// Depends on InvoiceTemplates having been filled by the template handler call
				// above. SingleOrDefault returns null when no template is flagged default and
				// throws when more than one is.
				var defaultTemplate = InvoiceGlobal.InvoiceTemplates.SingleOrDefault(t => t.IsDefault == true);
				if (defaultTemplate != null)
                {
					try
					{
						// The download call returns a local path, and the whole file at that path
						// is read as text into the preview.
						InvoiceGlobal.InvoicePreviewString = System.IO.File.ReadAllText(ServerProvider.Server.BinaryFileTransferImpl.DownloadFromServerToClient(defaultTemplate.BinaryId));
					}
					catch (Exception ex)
					{
						// A failed download or read is only logged, and the preview string keeps
						// whatever value it had before.
						mLogger.LogError(ex, "Cannot load default invoice template");
					}
                }
			}
			// Runs after the caches are filled and outside the lock, so events only reach the
			// handlers once the first load is done.
			RegisterHandlers();
		}

		public override void RegisterHandlers()
		{
			base.RegisterHandlers();
			ModuleInfoCollection.DefaultModule.AddSupportedEvent(SubscribeInvoiceStatusChangedHandlerEventName, new EventModuleHandler(SubscribeInvoiceStatusChangedHandler), true);
			ModuleInfoCollection.DefaultModule.AddSupportedEvent(SubscribeInvoiceProductChangedHandlerEventName, new EventModuleHandler(SubscribeInvoiceProductChangedHandler), true);
			ModuleInfoCollection.DefaultModule.AddSupportedEvent(SubscribeInvoiceTermChangedHandlerEventName, new EventModuleHandler(SubscribeInvoiceTermChangedHandler), true);
			ModuleInfoCollection.DefaultModule.AddSupportedEvent(SubscribeInvoiceTemplateChangedHandlerEventName, new EventModuleHandler(SubscribeInvoiceTemplateChangedHandler), true);
			ModuleInfoCollection.DefaultModule.AddSupportedEvent(SubscribeInvoiceDiscountChangedHandlerEventName, new EventModuleHandler(SubscribeInvoiceDiscountChangedHandler), true);
			ModuleInfoCollection.DefaultModule.AddSupportedEvent(SubscribeInvoicePaymentMethodChangedHandlerEventName, new EventModuleHandler(SubscribeInvoicePaymentMethodChangedHandler), true);
			ModuleInfoCollection.DefaultModule.AddSupportedEvent(SubscribeInvoiceCompanyChangedHandlerEventName, new EventModuleHandler(SubscribeInvoiceCompanyChangedHandler), true);
		}

		/// <summary>
		/// Every handler ignores its event name and sender, and all return EventArgs.Empty; this
		/// one swaps the whole status list for a fresh server load.
		/// </summary>
		private EventArgs SubscribeInvoiceStatusChangedHandler(string eventName, object sender, EventArgs args)
		{
			using (TimedLock.Lock(LOCK))
			{
				InvoiceGlobal.InvoiceStatuses = ServerProvider.Server.InvoiceStatusDB.LoadAll();
			}
			return EventArgs.Empty;
		}

		private EventArgs SubscribeInvoiceProductChangedHandler(string eventName, object sender, EventArgs args)
		{
			using (TimedLock.Lock(LOCK))
			{
				InvoiceGlobal.InvoiceProducts = ServerProvider.Server.InvoiceProductDB.LoadAll();
			}
			return EventArgs.Empty;
		}

		private EventArgs SubscribeInvoiceTermChangedHandler(string eventName, object sender, EventArgs args)
		{
			using (TimedLock.Lock(LOCK))
			{
				InvoiceGlobal.InvoiceTerms = ServerProvider.Server.InvoiceTermDB.LoadAll();
			}
			return EventArgs.Empty;
		}

		private EventArgs SubscribeInvoiceTemplateChangedHandler(string eventName, object sender, EventArgs args)
		{
			using (TimedLock.Lock(LOCK))
			{
				InvoiceGlobal.InvoiceTemplates = ServerProvider.Server.InvoiceTemplateDB.LoadAll();

			// Still inside the lock, so the template list and its preview string change together
			// as one step.
			var defaultTemplate = InvoiceGlobal.InvoiceTemplates.SingleOrDefault(t => t.IsDefault == true);
			if (defaultTemplate != null)
			{
					try
					{
						InvoiceGlobal.InvoicePreviewString = System.IO.File.ReadAllText(ServerProvider.Server.BinaryFileTransferImpl.DownloadFromServerToClient(defaultTemplate.BinaryId));
					}
					catch (Exception ex)
					{
						mLogger.LogError(ex, "Cannot load default invoice template");
					}
			}
			}
			return EventArgs.Empty;
		}

		private EventArgs SubscribeInvoiceDiscountChangedHandler(string eventName, object sender, EventArgs args)
		{
			using (TimedLock.Lock(LOCK))
			{
				InvoiceGlobal.InvoiceDiscounts = ServerProvider.Server.InvoiceDiscountDB.LoadAll();
			}
			return EventArgs.Empty;
		}

		private EventArgs SubscribeInvoicePaymentMethodChangedHandler(string eventName, object sender, EventArgs args)
		{
			using (TimedLock.Lock(LOCK))
			{
				InvoiceGlobal.InvoicePaymentMethods = ServerProvider.Server.InvoicePaymentMethodDB.LoadAll();
			}
			return EventArgs.Empty;
		}

		private EventArgs SubscribeInvoiceCompanyChangedHandler(string eventName, object sender, EventArgs args)
		{
			// A direct cast, so any arguments other than InvoiceCompanyEventArgs throw
			// InvalidCastException before the cache is touched.
			var companyArgs = (InvoiceCompanyEventArgs)args;

			using (TimedLock.Lock(LOCK))
			{
				InvoiceGlobal.InvoiceCompany = companyArgs.InvoiceCompany;
			}
			// Runs after the lock is released, once the new company is already stored in
			// InvoiceGlobal.
			Actions.PerformAction("SubscribeInvoiceCompanyChangedHandler", "CampaignInvoiceCompany", this, EventArgs.Empty);
			return EventArgs.Empty;
		}
	}
}
