/*
 * Edits one note in a panel: subject and type at the top, a read-only creation time at the bottom,
 * and a vertical split with a read-only summary editor (Panel1) above an editable comment editor
 * (Panel2). The constructor builds the designer controls, sets editor fonts and labels, then binds
 * each control to the entity binding source and the visibility flags to the view-model source.
 * Bind fills the type list before the base binding runs, and two visibility properties turn the
 * view model's flags into the split's single PanelVisibility value.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel 
{
	public partial class CtrlNoteDetails : CtrlNoteDetailsBase 
	{
		public CtrlNoteDetails() 
		{
			InitializeComponent();

			SetupComponents();
			BindingComponents();
		}

		private void SetupComponents() 
		{
			SuspendLayout();

			// SimpleEditor
			editorComment.EditorFont = EditorConfig.DefaultFont;
			editorComment.EditorFontSize = EditorConfig.DefaultFontSize;
			editorSummary.EditorFont = EditorConfig.DefaultFont;
			editorSummary.EditorFontSize = EditorConfig.DefaultFontSize;

			// Ui-Language
			ChangeUILanguage();

			ResumeLayout();
			PerformLayout();
		}

		/// <summary>
		/// Controls write back on every change, so the entity follows each edit as it happens.
		/// </summary>
		private void BindingComponents()
		{
			// TextEdits
			txtSubject.DataBindings.Add("EditValue", m_bdsEntity, "Subject", true, DataSourceUpdateMode.OnPropertyChanged);

			// ComboBoxes
			cmbType.DataBindings.Add("EditValue", m_bdsEntity, "Type", true, DataSourceUpdateMode.OnPropertyChanged);

			// TimeEdits
			txtTime.DataBindings.Add("EditValue", m_bdsEntity, "CreatedOn", true, DataSourceUpdateMode.OnPropertyChanged);
			// The CreatedOn value is converted to local time only for display; txtTime is read-only, so
			// no reverse conversion is attached.
			txtTime.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;

			// SimpleEditors
			editorSummary.DataBindings.Add("Html", m_bdsEntity, "OriginalHtml", true, DataSourceUpdateMode.OnPropertyChanged);
			editorComment.DataBindings.Add("Html", m_bdsEntity, "NewHtml", true, DataSourceUpdateMode.OnPropertyChanged);

			// Visibility Control
			this.DataBindings.Add("NoteViewerVisible", m_bdsViewModel, "NoteViewerVisible");
			// These bindings drive the two properties below, so the view model's flags pick which
			// split panels show.
			this.DataBindings.Add("NoteEditorVisible", m_bdsViewModel, "NoteEditorVisible");
			wpHeadStatus.DataBindings.Add("Visible", m_bdsViewModel, "ShowCreatedOn", true, DataSourceUpdateMode.OnPropertyChanged);
		}

		/// <summary>
		/// True unless only Panel2 shows; the setter reads the other flag from that same state,
		/// e.g. Both with false gives Panel2, while Panel1 with false changes nothing and still
		/// reads true.
		/// </summary>
		public bool NoteViewerVisible
		{
			get => m_splBody.PanelVisibility != SplitPanelVisibility.Panel2;
			set
			{
				if (value && NoteEditorVisible)
					m_splBody.PanelVisibility = SplitPanelVisibility.Both;
				else if (value)
					m_splBody.PanelVisibility = SplitPanelVisibility.Panel1;
				else if (NoteEditorVisible)
					m_splBody.PanelVisibility = SplitPanelVisibility.Panel2;
			}
		}

		/// <summary>
		/// Mirror of NoteViewerVisible: true unless only Panel1 shows, and false is ignored when
		/// the viewer is already hidden.
		/// </summary>
		public bool NoteEditorVisible
		{
			get => m_splBody.PanelVisibility != SplitPanelVisibility.Panel1;
			set
			{
				if (value && NoteViewerVisible)
					m_splBody.PanelVisibility = SplitPanelVisibility.Both;
				else if (value)
					m_splBody.PanelVisibility = SplitPanelVisibility.Panel2;
				else if (NoteViewerVisible)
					m_splBody.PanelVisibility = SplitPanelVisibility.Panel1;
			}
		}

		/// <summary>
		/// An empty subject takes focus first, then the comment editor if visible, else the
		/// summary.
		/// </summary>
		public void SetDefaultFocus()
		{
			if (string.IsNullOrWhiteSpace(txtSubject.Text))
				txtSubject.Focus();
			else if (editorComment.Visible)
				editorComment.Focus();
			else
				editorSummary.Focus();
		}

        public override void Bind(NoteViewModel viewModel)
        {
			// Clearing first keeps a repeated Bind from duplicating items; each item shows the
			// name and holds the NoteType itself as its value.
			cmbType.Properties.Items.Clear();
			foreach (NoteType type in viewModel.NoteTypes)
			{
				ImageComboBoxItem item = new ImageComboBoxItem(type.Name, type);
				cmbType.Properties.Items.Add(item);
			}

			// Combo items must exist before the base bind pushes Type into cmbType, or the
			// value has no matching item to show.
			base.Bind(viewModel);
		}

        /// <summary>
        /// Only the comment editor scrolls; the summary stays where it is.
        /// </summary>
        public void ScrollToBottom()
        {
			editorComment.ScrollToBottom();
		}

        protected override void OnLanguageChanged()
		{
			lblSubject.Text = LanguageService.GetString("LABEL_NOTE_SUBJECT");
			lblType.Text = LanguageService.GetString("LABEL_NOTE_TYPE");
            lblTime.Text = LanguageService.GetString("LABEL_NOTE_TIME");
        }
	}
}
