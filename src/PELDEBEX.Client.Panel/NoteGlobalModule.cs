/*
 * Keeps the shared note state in NoteGlobal current. On initialization it loads all note types
 * sorted by order index and the note settings from the server. It then registers both handlers on
 * the default module, so later update requests and settings events refresh the same fields. Every
 * write happens under one static timed lock.
 */
using System;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
using System.Linq;

namespace PELDEBEX.Client.Panel {
	[Module("Note.Modules.Global")]
	public sealed class NoteGlobalModule: BaseClass {

		private static readonly object s_lock = new object();
		public override void Initialize() {
			base.Initialize();
			using(TimedLock lck = TimedLock.Lock(s_lock)) {
				// Calling the handlers directly fills the state before they are registered for
				// later events.
				OnNoteTypeUpdateRequested(Event.RequestNoteTypeUpdate, this, EventArgs.Empty);
				var noteSettingsEventArgs = new Framework.Note.Global.NoteSettingsEventArgs(ServerProvider.Server.NoteSettingsDB.Get());
				OnNoteSettingsChanged(Event.AfterNoteSettingsChanged, this, noteSettingsEventArgs);
			}
			RegisterHandlers();
		}
		public override void RegisterHandlers() {
			base.RegisterHandlers();
			ModuleInfoCollection.DefaultModule.AddSupportedEvent(Event.RequestNoteTypeUpdate, OnNoteTypeUpdateRequested, true);
			ModuleInfoCollection.DefaultModule.AddSupportedEvent(Event.AfterNoteSettingsChanged, OnNoteSettingsChanged, true);
		}
		private EventArgs OnNoteSettingsChanged(string action, object o, EventArgs e) {
			// The cast throws if the event carries another argument type.
			var noteSettingsEventArgs = (Framework.Note.Global.NoteSettingsEventArgs)e;
			using(TimedLock lck = TimedLock.Lock(s_lock)) {
				NoteGlobal.NoteSettings = noteSettingsEventArgs.NoteSettings;
			}
			return EventArgs.Empty;
		}
		private EventArgs OnNoteTypeUpdateRequested(string action, object o, EventArgs e) {
			using(TimedLock lck = TimedLock.Lock(s_lock)) {
				NoteGlobal.NoteTypes = ServerProvider.Server.NoteTypeDB.LoadAll().OrderBy(t => t.OrderIndex).ToList();
			}
			return EventArgs.Empty;
		}
	}
}
