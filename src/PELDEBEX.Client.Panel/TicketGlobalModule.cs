/*
 * Loads ticket statuses and categories from the server into shared TicketGlobal lists, each sorted
 * by OrderIndex. Initialize fills both lists once by calling the handlers directly. It then
 * registers the same methods for the login-ready and global-update events, so each later event
 * reloads its list. Every load runs under one shared static lock.
 */
using System;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel;

[Module("Ticket.Modules.Global")]
public sealed class TicketGlobalModule : BaseClass
{
	private static readonly object _verticalLock = new();

	/// <summary>
	///     Init Module
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
		using (TimedLock.Lock(_verticalLock))
		{
			OnLoginFormReady("login.form.ready", this, EventArgs.Empty);
			globalUpdateEventHandler("Global.update", this, EventArgs.Empty);
		}
		RegisterHandlers();
	}

	/// <summary>
	/// Register Handlers
	/// </summary>
	public override void RegisterHandlers()
	{
		base.RegisterHandlers();
		ModuleInfoCollection.DefaultModule.AddSupportedEvent("login.form.ready", new EventModuleHandler(OnLoginFormReady), true);
		ModuleInfoCollection.DefaultModule.AddSupportedEvent("Global.update", new EventModuleHandler(globalUpdateEventHandler), true);
	}

	private EventArgs globalUpdateEventHandler(string eventName, object sender, EventArgs e)
	{
		using (TimedLock.Lock(_verticalLock))
		{
			// The whole list is replaced rather than edited in place, so code still holding the
			// previous list keeps an unchanged copy.
			TicketGlobal.TicketCategories = ServerProvider.Server.TicketCategoryDB.LoadAll().OrderBy((TicketCategory n) => n.OrderIndex).ToList();
		}
		return EventArgs.Empty;
	}

	private EventArgs OnLoginFormReady(string eventName, object sender, EventArgs e)
	{
		using (TimedLock.Lock(_verticalLock))
		{
			TicketGlobal.TicketStatuses = ServerProvider.Server.TicketStatusDB.LoadAll().OrderBy((TicketStatus n) => n.OrderIndex).ToList();
		}
		return EventArgs.Empty;
	}
}
