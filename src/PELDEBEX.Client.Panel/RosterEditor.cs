/*
 * Editor module for rosters. Editing loads the roster from the server by id, while creating a new
 * roster through this editor is refused. Its handlers route three actions to window managers and
 * return an empty result: merging rosters, adding roster members and composing a new gathering.
 */
using System;
using AddRosterWindows;
using RosterWindows;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Access.Proxy.Common;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Roster.EventArgs;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using EventArgs = System.EventArgs;

namespace PELDEBEX.Client.Panel
{
	[Module("Roster.Modules.Editor")]
	public sealed class RosterEditor : BaseEditor<ShowRoster, FrmRoster, RosterViewModel, Roster, CreateEntityEventArgs>
	{
		public override string EntityName
		{
			get { return "Roster"; }
		}

		public override ItemType ItemType
		{
			get { return ItemType.Roster; }
		}

		protected override ItemListConfig ItemListConfig
		{
			get { return ItemList.Roster; }
		}

		public override RosterViewModel OnCreatingViewModel(CreateEntityEventArgs createEventArgs)
		{
			// Creating through this editor always fails with NotSupportedException.
			throw new NotSupportedException(); 
		}

		public override RosterViewModel OnEditViewModel(IdEventArgs idEventArgs)
		{
			var roster = ServerProvider.Server.RosterDB.Get(idEventArgs.Id);
			return new RosterViewModel(roster);
		}

		public RosterEditor()
		{
			// The supported actions are registered once per editor instance, at construction.
			this.RegisterHandlers();
		}

		public override void RegisterHandlers()
		{
			base.RegisterHandlers();

			this.AddSupportedAction(Panel.Resources.ActionMergeRoster, MergeRoster, true);
			this.AddSupportedAction(Panel.Resources.AddRosterMember, AddRosterMember, true);
			// A new event from a roster: asked of this editor by the roster list and of the shell by the roster form.
			this.AddSupportedAction(ActionItemType.Gathering, ComposeNewGathering, true);
			ModuleInfoCollection.DefaultModule.AddSupportedAction(ActionItemType.Gathering, ComposeNewGathering, true);
		}

		/// <summary>
		/// Unlike the other two handlers, this one casts directly, so arguments of another type
		/// throw InvalidCastException instead of being ignored.
		/// </summary>
		private EventArgs ComposeNewGathering(string actionName, object sender, EventArgs eventArgs)
		{
			GatheringFormCache.GatheringFormRegistry.OpenGatheringForm((PELDEBEX.Client.Framework.Gathering.EventArgs.ComposeNewGatheringArgs)eventArgs, false);
			return EventArgs.Empty;
		}

		private EventArgs MergeRoster(string actionName, object sender, EventArgs eventArgs)
		{
			// Arguments of any other type are ignored and an empty result is returned; matching
			// ones open a modeless window.
			var mergeRoster = eventArgs as ComposeNewRosterArgs;
			if (mergeRoster == null)
			{
				return EventArgs.Empty;
			}

			RosterWindowManager.ShowNewRoster(mergeRoster, false);
			return EventArgs.Empty;
		}

		private EventArgs AddRosterMember(string actionName, object sender, EventArgs eventArgs)
		{
			// Same pattern: other argument types are dropped, and the add-member window opens
			// modeless, one per roster id.
			var addRosterMemeber = eventArgs as AddRosterMemberArgs;
			if (addRosterMemeber == null)
			{
				return EventArgs.Empty;
			}

			AddRosterWindowManager.ShowAddRosterMember(addRosterMemeber, false);
			return EventArgs.Empty;
		}
	}
}
