/*
 * Runs a dialog where the user checks companies in an embedded panel and types a new company name,
 * and exchanges that state with the module framework through two registered actions. The
 * constructor builds the designer controls, adds the checked panel and localized text, wires
 * button and language events, then registers the action handlers. The Changed action reloads the
 * panel, checks the companies it is given and may prefill the name. The Saved action returns the
 * checked entities with the typed name. OK closes the dialog only when the typed name matches no
 * cached company.
 */
using System;
using PELDEBEX.Client.Framework;
using System.Collections.Generic;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Interfaces;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Framework.Entity.EntityPanel.EventArgs;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity
{
	[Module("Entity.CompanyPanel.Modules.SetCompanyPanel", AllowMultipleInstances=true)]
	public sealed partial class FrmSetCompanyPanel : PELDEBEX.Client.Framework.BaseForm
	{

        public FrmSetCompanyPanel()
            : base()
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, because it sets properties on designer-created
			// controls and creates the panel that CheckedCompanies reads.
			InitializeEntityComponents();
            InitializeEvents();
            this.RegisterHandlers();
        }

        public IEntityItem[] CheckedCompanies
        {
            get 
            {
                return _FrmCompanyPanel.CheckedItems;
            } 
        }

        /// <summary>
        /// This is the raw text box value, so after Cancel it is an empty string.
        /// </summary>
        public string NewCompany
        {
            get
            {
                return this.NewCoyNameTextBox.Text;
            }
        }

        #region Initialisation

        private void InitializeEntityComponents()
        {
            this.Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Company]);

            // Company panel
            _FrmCompanyPanel = new ctrlCompanyCheckedPanel();
            _FrmCompanyPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            _FrmCompanyPanel.Location = new System.Drawing.Point(0, 0);
            _FrmCompanyPanel.Name = "FrmCompanyPanel";
            // At 361 pixels high, the panel ends above the text box at y=367 and the label at
            // y=370; anchored on all sides, it grows with the form while those bottom-anchored
            // controls stay below it.
            _FrmCompanyPanel.Size = new System.Drawing.Size(306, 361);
            _FrmCompanyPanel.TabIndex = 5;
            this.Controls.Add(_FrmCompanyPanel);

            // Change Name Label
            this.CoyNameSelLabel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.NewCoyNameTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));

            // Applies the localized text once at startup; later changes arrive through the
            // LanguageChanged subscription.
            LanguageService_LanguageChanged();
        }

        private void InitializeEvents()
        {
            this.CmdCancel.Click += new EventHandler(CmdCancel_Click);
            this.CmdOK.Click += new EventHandler(CmdOK_Click);
            // This is a static event, which Dispose unsubscribes with the same handler.
            LanguageService.LanguageChanged += new LanguageChangedDlg(LanguageService_LanguageChanged);
        }
        #endregion

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();

            // Changed pushes state into the form and Saved pulls it back out.
            this.AddSupportedAction(ModuleActionDefs.Changed, new ActionModuleHandler(FrmCompanyPanel_Changed), false);
            this.AddSupportedAction(ModuleActionDefs.Saved, new ActionModuleHandler(FrmCompanyPanel_Saved), false);
        }

        private EventArgs FrmCompanyPanel_Changed(string action, object sender, EventArgs e)
        {
            // The panel is reloaded first, so the checks below apply to the fresh list.
            _FrmCompanyPanel.LoadEntities();
            // The cast throws InvalidCastException if the action passes any other EventArgs type.
            EntityPanelArgs args = (EntityPanelArgs)e;
            if (args.Entities != null)
            {
                List<IEntityItem> entities = new List<IEntityItem>();
                foreach (PELDEBEX.ServerCluster.Object.Entity ev in args.Entities)
                {
                    // Only company entities are checked; for example, two companies and one other
                    // entity give two checked items.
                    if (ev.EntityType == EntityType.Company)
                    {
                        IEntityItem item = PELDEBEX.Client.Access.Cache.Shared.CompanyDB.CompanyFromCompanyId(ev.Id);
                        entities.Add(item);
                    }
                }

                _FrmCompanyPanel.CheckItems(entities.ToArray());
            }

            string newName = ((EntityPanelArgs)e).NewName;
            // A null or empty name leaves whatever the user already typed.
            if (!string.IsNullOrEmpty(newName))
                this.NewCoyNameTextBox.Text = newName;

            return EventArgs.Empty;
        }

        private EventArgs FrmCompanyPanel_Saved(string action, object sender, EventArgs e)
        {
            List<PELDEBEX.ServerCluster.Object.Entity> entities = new List<PELDEBEX.ServerCluster.Object.Entity>();
            // Returns the current text even if it is empty; the name is only validated on OK.
            foreach (IEntityItem ev in _FrmCompanyPanel.CheckedItems)
            {
                entities.Add(ev.Entity);
            }
   
            return new EntityPanelArgs(entities, this.NewCoyNameTextBox.Text);
        }

        #region Control Events

        private void CmdOK_Click(object sender, EventArgs e)
        {
            // Empty text is also looked up, so it passes only if no cached company matches it.
            if (this.NewNamevalid())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                // The format arguments are the configured company label followed by the rejected
                // text.
                string msg = string.Format(LanguageService.GetString("msg_company_name_exists"), Config.EntityName.Company, this.NewCoyNameTextBox.Text);

                string msgTitle = string.Format(LanguageService.GetString("msgtitle_you_cannnot_associate_with_existing_company"), Config.EntityName.Company);
                PELDEBEXMessageBox.Show(msg, msgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

                // Focusing and selecting the text lets the user retype over the rejected name at
                // once.
                this.NewCoyNameTextBox.Focus();
                this.NewCoyNameTextBox.SelectAll();
            }
        }

        private void CmdCancel_Click(object sender, EventArgs e)
        {
            // Clearing the text means NewCompany reads as empty after a cancel.
            this.NewCoyNameTextBox.Text = string.Empty;
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private bool NewNamevalid()
        {
            IList<Guid> ids = PELDEBEX.Client.Access.Cache.Shared.CompanyDB.GetCompaniesFromName(this.NewCoyNameTextBox.Text);
            // A null or empty result means the name is free; a single match is enough to reject
            // it.
            if (ids == null || ids.Count == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region Language

        private void LanguageService_LanguageChanged(object sender, string language)
        {
            // The event may fire off the UI thread, so BeginInvoke queues the parameterless
            // overload onto the form's thread without waiting.
            if (this.InvokeRequired)
                this.BeginInvoke(new System.Action(LanguageService_LanguageChanged));
            else
                LanguageService_LanguageChanged();
        }

        private void LanguageService_LanguageChanged()
        {
            this.Text = LanguageService.GetString("title_select_entity_name", Config.EntityName.Company);
            this.CoyNameSelLabel.Text = LanguageService.GetString("label_please_select_exisiting_company_with_cardholder", Config.EntityName.Company.ToLower());
            this.CmdCancel.Text = LanguageService.GetString("btn_cancel");
            this.CmdOK.Text = LanguageService.GetString("btn_ok");
        }

        #endregion  
    }
}
