/*
 * Shows one Gathering as labelled editors bound to the inherited entity binding source. The
 * constructor builds the designer controls, sets localized captions, then adds the bindings; both
 * later steps touch controls that InitializeComponent creates, so it must run first. Every binding
 * uses OnPropertyChanged, so edits reach the bound object as they are made. The member-ID and
 * timestamp editors attach Format handlers that change only what is displayed, and those editors
 * are read-only, so that text is not parsed back. Captions are read from the language service and
 * reset in OnLanguageChanged.
 */
using System.Windows.Forms;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public partial class CtrlGatheringDetails : CtrlGatheringDetailsBase
    {
        #region Constructors
        public CtrlGatheringDetails()
        {
            InitializeComponent();
            ConfigureLayout();
            ConfigureDataBindings();
        }
        #endregion

        

        #region Method(s)

        /// <summary>
        /// Configures the layout of the control.
        /// Suspends layout, changes UI language, and resumes layout.
        /// </summary>
        private void ConfigureLayout()
        {
            // Suspending layout around the caption changes lets the control lay out once after all
            // labels update, rather than once per label.
            this.SuspendLayout();
            ChangeUILanguage();
            this.ResumeLayout();
            this.PerformLayout();
        }

        /// <summary>
        /// Configures data bindings for text editors and date fields in the control.
        /// </summary>
        private void ConfigureDataBindings()
        {

            // Each binding maps an editor's EditValue to the same-named property on m_bdsEntity,
            // with formatting turned on by the true argument.
            this.txtID.DataBindings.Add("EditValue", this.m_bdsEntity, "ID", true, DataSourceUpdateMode.OnPropertyChanged);
            this.txtTitle.DataBindings.Add("EditValue", this.m_bdsEntity, "Title", true, DataSourceUpdateMode.OnPropertyChanged);
            this.dateGatheringTime.DataBindings.Add("EditValue", this.m_bdsEntity, "GatheringTime", true, DataSourceUpdateMode.OnPropertyChanged);
            this.txtLocation.DataBindings.Add("EditValue", this.m_bdsEntity, "Location", true, DataSourceUpdateMode.OnPropertyChanged);
            this.txtDescription.DataBindings.Add("EditValue", this.m_bdsEntity, "Description", true, DataSourceUpdateMode.OnPropertyChanged);
            this.txtInitiationMemberID.DataBindings.Add("EditValue", this.m_bdsEntity, "InitiationMemberID", true, DataSourceUpdateMode.OnPropertyChanged);
            // DataBindings[0] is the binding added on the line above, because it is this editor's
            // only binding; adding another binding earlier would change which one gets the
            // handler.
            this.txtInitiationMemberID.DataBindings[0].Format += EntityBindingUtils.SwitchToUserName;
            this.txtCreateTime.DataBindings.Add("EditValue", this.m_bdsEntity, "CreateTime", true, DataSourceUpdateMode.OnPropertyChanged);
            this.txtCreateTime.DataBindings[0].Format += PELDEBEX.Library.FormLibrary.BindingUtils.SwitchToLocalTime;
            this.txtLastModifyMemberID.DataBindings.Add("EditValue", this.m_bdsEntity, "LastModifyMemberID", true, DataSourceUpdateMode.OnPropertyChanged);
            this.txtLastModifyMemberID.DataBindings[0].Format += EntityBindingUtils.SwitchToUserName;
            this.txtLastModifyTime.DataBindings.Add("EditValue", this.m_bdsEntity, "LastModifyTime", true, DataSourceUpdateMode.OnPropertyChanged);
            this.txtLastModifyTime.DataBindings[0].Format += PELDEBEX.Library.FormLibrary.BindingUtils.SwitchToLocalTime;
        }

        #endregion

        #region Method(s)

        /// <summary>
        /// Base captions are set first; each key is Gathering.Entity.Gathering plus the bound
        /// property name, one key per label.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            
            this.lblID.Text = LanguageService.GetString("Gathering.Entity.Gathering.ID");
            this.lblTitle.Text = LanguageService.GetString("Gathering.Entity.Gathering.Title");
            this.lblGatheringTime.Text = LanguageService.GetString("Gathering.Entity.Gathering.GatheringTime");
            this.lblLocation.Text = LanguageService.GetString("Gathering.Entity.Gathering.Location");
            this.lblDescription.Text = LanguageService.GetString("Gathering.Entity.Gathering.Description");
            this.lblInitiationMemberID.Text = LanguageService.GetString("Gathering.Entity.Gathering.InitiationMemberID");
            this.lblLastModifyMemberID.Text = LanguageService.GetString("Gathering.Entity.Gathering.LastModifyMemberID");
            this.lblCreateTime.Text = LanguageService.GetString("Gathering.Entity.Gathering.CreateTime");
            this.lblLastModifyTime.Text = LanguageService.GetString("Gathering.Entity.Gathering.LastModifyTime");
        }

        #endregion
    }
}
