/*
 * Provides the editor window for a single note on top of the generic entity editor. Construction
 * builds the designer controls, then sets icons, puts the sharing tab last, applies language and
 * saved layout, and scrolls the details to the bottom on Load. Before a save it confirms an empty
 * subject, collects sharing and turns empty-editor HTML into null. After the save it restores that
 * HTML and resets the viewer flags.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Library.FormLibrary;

namespace PELDEBEX.Client.Panel {

	public partial class FrmNote: FrmNoteBase {

		public FrmNote() {
			InitializeComponent();
			InitializeForm();
			RegisterHandlers();
		}

		private void InitializeForm() {

			SuspendLayout();
			Icon = PELDEBEX.Client.Icon.ControlIconList.ToIcon(PELDEBEX.Client.Icon.ControlIconList.ImageList.Images[PELDEBEX.Client.Icon.ControlIconList.Note]);

			m_imgHeader.Image = PELDEBEX.Client.Icon.Control32IconList.ImageList.Images[PELDEBEX.Client.Icon.Control32IconList.Note];
			m_tpgDetails.ImageIndex = PELDEBEX.Client.Icon.ControlIconList.Note;
			m_tpgSharing.ImageIndex = PELDEBEX.Client.Icon.ControlIconList.CategorySharing;
			// Moving the sharing page to the page count places it after the other tabs.
			m_tabMain.TabPages.Move(m_tabMain.TabPages.Count, m_tpgSharing);

			ChangeUILanguage();
			LoadLayout();
			ResumeLayout();
			PerformLayout();
		}
		private void RegisterHandlers() {
			Load += FrmNote_Load;
		}
		private void FrmNote_Load(object sender, EventArgs e) => m_ctrlNoteDetails.ScrollToBottom();
		/// <summary>
		/// These overrides point the base editor at the note store, the note item name and the note
		/// list configuration.
		/// </summary>
		protected override Access.Proxy.IObjectDB<Note> ObjectDB => Access.Proxy.ServerProvider.Server.NoteDB;
		protected override string EntityName => Config.ItemName.Note;
		protected override Config.ItemListConfig ItemListConfig => Config.ItemList.Note;
		protected override void SetDefaultFocus() {
			base.SetDefaultFocus();
			// Only the details tab has an inner control to focus; on the sharing tab the base
			// focus is kept.
			if(m_tabMain.SelectedTabPage == m_tpgDetails) {
				m_ctrlNoteDetails.SetDefaultFocus();
			}
		}
		protected override bool OnSaving() {
			if(string.IsNullOrEmpty(ViewModel.Entity.Subject)) {
				var message = Language.LanguageService.GetString(LanguageStringId.ConfirmAllowEmptySubject);
				var caption = Language.LanguageService.ProductName;
				// Answering No cancels the save by returning false; Yes continues with an empty
				// subject.
				if(PELDEBEXMessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) {
					return false;
				}
			}
			// Save the sharing information
			var sharedUsers = m_ctrlNoteSharing.GetSharing();
			ViewModel.Entity.SharedToUsers = sharedUsers;
			// Unedited content equals the empty HTML for the default font and size, so it is
			// stored as null; OnSaved puts it back so the editor still holds a document.
			var emptyHtml = SimpleEditorUtils.GetRichEditEmptyHtml(Config.EditorConfig.DefaultFont, Config.EditorConfig.DefaultFontSize);
			if(ViewModel.Entity.OriginalHtml == emptyHtml) {
				ViewModel.Entity.OriginalHtml = null;
			}
			if(ViewModel.Entity.NewHtml == emptyHtml) {
				ViewModel.Entity.NewHtml = null;
			}
			return true;
		}
		protected override void OnSaved() {
			var emptyHtml = SimpleEditorUtils.GetRichEditEmptyHtml(Config.EditorConfig.DefaultFont, Config.EditorConfig.DefaultFontSize);
			if(ViewModel.Entity.OriginalHtml == null) {
				ViewModel.Entity.OriginalHtml = emptyHtml;
			}
			if(ViewModel.Entity.NewHtml == null) {
				ViewModel.Entity.NewHtml = emptyHtml;
			}
			ViewModel.ShowCreatedOn = true;
			ViewModel.NoteViewerVisible = !NoteGlobal.NoteSettings.Editable;
		}
	}
}
