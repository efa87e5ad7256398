/*
 * Supplies the note module's editor. It builds view models for new notes and for notes loaded by
 * id, and fills either HTML field with the editor's empty HTML when it is null. It also hands off
 * creation of tasks, appointments and opportunities linked to a listed note. The note types and
 * settings it reads come from NoteGlobal, which NoteGlobalModule fills.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Task;
using PELDEBEX.Client.Framework.Opportunity.EventArgs;
using PELDEBEX.Client.Framework.Calendar.Editor.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Config;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Library.FormLibrary;
using System.Reflection;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Client.Panel {
	[Module("Note.Modules.Editor")]
	public class NoteEditor: BaseEditor<ShowNote, FrmNote, NoteViewModel, Note, CreateEntityEventArgs> {

		/// <summary>
		/// The logger category is this class, taken from the declaring type of the running static
		/// initializer.
		/// </summary>
		private static readonly ILogger s_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

		public override string EntityName => ItemName.Note;
		public override ItemType ItemType => ItemType.Note;
		protected override ItemListConfig ItemListConfig => ItemList.Note;
		public override NoteViewModel OnCreatingViewModel(CreateEntityEventArgs createEventArgs) {
			var emptyHtml = SimpleEditorUtils.GetRichEditEmptyHtml(EditorConfig.DefaultFont, EditorConfig.DefaultFontSize);
			// SingleOrDefault picks the one type marked default, gives null if none is, and throws
			// if more than one is.
			var note = new Note() {
				Subject = createEventArgs.Title,
				Type = NoteGlobal.NoteTypes.SingleOrDefault(n => n.IsDefault),
				OriginalHtml = emptyHtml,
				NewHtml = emptyHtml
			};
			// Each linked entity adds its id to the matching list, so a Contact and a Project add
			// one id each to ContactIds and ProjectIds; types without a case are skipped.
			foreach(var entity in createEventArgs.Entities) {
				switch(entity.EntityType) {
					case EntityType.Category:
						note.CategoryIds.Add(entity.Id);
						break;
					case EntityType.Company:
						note.CompanyIds.Add(entity.Id);
						break;
					case EntityType.Contact:
						note.ContactIds.Add(entity.Id);
						break;
					case EntityType.Project:
						note.ProjectIds.Add(entity.Id);
						break;
					case EntityType.Opportunity:
						note.OpportunityIds.Add(entity.Id);
						break;
					case EntityType.Task:
						note.TaskIds.Add(entity.Id);
						break;
					case EntityType.Phone:
						note.PhoneIds.Add(entity.Id);
						break;
				}
			}
			// New notes start in edit mode with the viewer hidden, whatever the Editable setting
			// says.
			return new NoteViewModel(note, NoteGlobal.NoteTypes) {
				NoteViewerVisible = false
			};
		}
		public override NoteViewModel OnEditViewModel(IdEventArgs idEventArgs) {
			var note = ServerProvider.Server.NoteDB.Get(idEventArgs.Id);
			var emptyHtml = SimpleEditorUtils.GetRichEditEmptyHtml(EditorConfig.DefaultFont, EditorConfig.DefaultFontSize);
			// Stored notes can hold null HTML because FrmNote saves unedited content as null.
			if(note.OriginalHtml == null) {
				note.OriginalHtml = emptyHtml;
			}
			if(note.NewHtml == null) {
				note.NewHtml = emptyHtml;
			}
			var viewModel = new NoteViewModel(note, NoteGlobal.NoteTypes);
			bool editable = NoteGlobal.NoteSettings.Editable;
			viewModel.NoteViewerVisible = !editable;
			viewModel.ShowCreatedOn = true;
			return viewModel;
		}
		/// <summary>
		/// Starts creating a task, appointment or opportunity linked to the listed note, titled
		/// with a prefix and the note subject and carrying the note id; userId reaches only
		/// appointments. Other item types do nothing, and exceptions are logged, not thrown.
		/// </summary>
		public static void CreateItem(NoteListView noteListView, LinkedItemType itemType, IList<Entity> linkedEntities, Guid userId = default) {
			try {
				IModule module = ModuleInfoCollection.InstanceOf()[Module.Default].PrimaryModule;
				string subject = noteListView.Subject;
				switch(itemType) {
					case LinkedItemType.Task: {
						Actions.PerformAction(TaskModule.CreateTask, Module.Default, Global.Global.FrmMain, new CreateTaskEventArgs(Config.ItemName.Task + ": " + subject, linkedEntities) { NoteId = noteListView.Id });
						break;
					}
					case LinkedItemType.Appointment: {
						string title = Language.LanguageService.GetString(LanguageStringId.Appointment) + ": " + subject;
						Actions.PerformAction(CalendarModule.Note, CalendarModule.ComposeNewNoteAppointment, module, new ComposeNewNoteAppointmentArgs(title, linkedEntities, noteListView.Id, userId));
						break;
					}
					case LinkedItemType.Opportunity: {
						Actions.PerformAction(OpportunityModule.CreateOpportunity, Module.Default, Global.Global.FrmMain, new CreateOpportunityEventArgs(Config.ItemName.Opportunity + ": " + subject, linkedEntities) { NoteId = noteListView.Id });
						break;
					}
				}
			} catch(Exception exception) {
				s_logger.LogError(exception, "Message");
			}
		}
	}
}
