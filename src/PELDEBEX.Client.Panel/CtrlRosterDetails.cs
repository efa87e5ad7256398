/*
 * Roster detail panel that shows the roster number and who created and last updated the record,
 * and when. The constructor builds the designer controls, sets localized label text, then binds
 * each text box to the m_bdsEntity binding source that the designer code already initializes.
 */
namespace PELDEBEX.Client.Panel
{
	#region ------------------------------ USING ------------------------------

	using PELDEBEX.Client.Language;
	using PELDEBEX.Library.FormLibrary;

	using System.Windows.Forms;

	#endregion

	public partial class CtrlRosterDetails : CtrlRosterDetailsBase
	{
		public CtrlRosterDetails() {
			InitializeComponent();

            InitView();
            InitDataBinding();
		}

        private void InitView()
        {
            // Suspending layout lets the label changes cause one relayout at PerformLayout.
            SuspendLayout();

            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        private void InitDataBinding()
        {
            // Formatting is enabled and edits reach the source on each property change; only the
            // roster number box is editable, because the designer makes the other boxes read-only.
            this.rosterNumTxtBox.DataBindings.Add("Text", m_bdsEntity, "rosterNum", true, DataSourceUpdateMode.OnPropertyChanged);
            this.recordUpdatedByTxtBox.DataBindings.Add("Text", m_bdsEntity, "recordUpdatedByFullName", true, DataSourceUpdateMode.OnPropertyChanged);
            // DataBindings[0] is the binding just added, since each box has one binding; its
            // Format handler changes only the displayed text, not the bound value.
            this.recordUpdatedByTxtBox.DataBindings[0].Format += new ConvertEventHandler(EntityBindingUtils.SwitchToUserName);

            this.recordUpdatedDateTxtBox.DataBindings.Add("Text", m_bdsEntity, "RecordUpdatedDate", true, DataSourceUpdateMode.OnPropertyChanged);
            // The date boxes format the stored dates through SwitchToLocalTime before display.
            this.recordUpdatedDateTxtBox.DataBindings[0].Format += new ConvertEventHandler(BindingUtils.SwitchToLocalTime);

            this.recordCreatedByTxtBox.DataBindings.Add("Text", m_bdsEntity, "recordCreatedByFullName", true, DataSourceUpdateMode.OnPropertyChanged);
            this.recordCreatedByTxtBox.DataBindings[0].Format += new ConvertEventHandler(EntityBindingUtils.SwitchToUserName);

            this.recordCreatedDateTxtBox.DataBindings.Add("Text", m_bdsEntity, "RecordCreatedDate", true, DataSourceUpdateMode.OnPropertyChanged);
            this.recordCreatedDateTxtBox.DataBindings[0].Format += new ConvertEventHandler(BindingUtils.SwitchToLocalTime);
        }

		protected override void OnLanguageChanged()
		{
			base.OnLanguageChanged();
			// Relabels on a language change; the roster number label takes a shared tag constant,
			// the others literal keys.
			this.roomNumLabel.Text = LanguageService.GetString(ConstantLanguageTag.KEYWORD_ROSTER_NUMBER);
			this.recordCreatedByLabel.Text = LanguageService.GetString("LBL_RECORDCREATEDBY");
			this.recordCreatedDateLabel.Text = LanguageService.GetString("LBL_RECORDCREATEDDATE");
			this.recordUpdatedByLabel.Text = LanguageService.GetString("LBL_RECORDUPDATEDBY");
			this.recordUpdatedDateLabel.Text = LanguageService.GetString("LBL_RECORDUPDATEDDATE");
		}
	}
}
