/*
 * Shows one opportunity read-only in a preview panel. The constructor binds the editors to the
 * entity binding source `m_bdsEntity` and wires the history grid to `m_bdsExtra2`. It runs in a
 * fixed order: it takes the data store, then calls `InitializeComponent`, then sets up the UI, the
 * bindings and the event handlers. When an entity is loaded, `OnLoaded` hands the entity's
 * related-item and tracking lists to their own binding sources. It binds the link, assignee and
 * attachment controls and shows or hides each panel from the field configuration and from what
 * data exists. Last, it calls `ArrangePanels`.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Base;
using PELDEBEX.Client.GlobalResource;
using PELDEBEX.Client.Global;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Extension.Classes.SaveHelper;
using PELDEBEX.Client.Utils.Common;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Access.Cache.SystemCode;
using PELDEBEX.ServerCluster.Access;
using PELDEBEX.ServerCluster.DataAccess;
using PELDEBEX.ServerCluster.Mail.Base.Parameter;
using PELDEBEX.ServerCluster.Mail.Base.Interface;
using PELDEBEX.ServerCluster.Company;
using PELDEBEX.ServerCluster.Contact;
using PELDEBEX.Client.IconList;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Document.Module;
using PELDEBEX.ServerCluster.Document.DataAccess;
using PELDEBEX.ServerCluster.DocumentEntity.Module;
using PELDEBEX.ServerCluster.Global;
using PELDEBEX.ServerCluster.DocumentEntity.DataAccess;
using PELDEBEX.Client.Extension;
using PELDEBEX.Client.Property;
using PELDEBEX.ServerCluster;
using PELDEBEX.ServerCluster.Extension.Module;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Panel
{
    [Module("Opportunity.Modules.Previewer", AllowMultipleInstances = true)]
    public partial class CtrlOpportunityPreviewer : CtrlOpportunityPreviewerBase
    {
        #region ==========Property/Field==========

        private static readonly string s_TypeName;

        /// <summary>
        /// Set once in the constructor and handed to the base class through `EntityDB`.
        /// </summary>
        private readonly IEntityDB<Opportunity, OpportunityListView> m_OpportunityDB;

        // The controls are the designer's (CtrlOpportunityPreviewer.Designer.cs).

        protected override IEntityDB<Opportunity, OpportunityListView> EntityDB
        {
            get
            {
                return m_OpportunityDB;
            }
        }

        protected override string EntityName
        {
            get
            {
                return ItemName.Opportunity;
            }
        }

        protected override string EntityNamePlural
        {
            get
            {
                return ItemName.OpportunityPlural;
            }
        }

        #endregion
        #region ==========Constructor==========

        /// <summary>
        /// The store is assigned first so `EntityDB` is already set. `InitializeComponent` has to
        /// run before the property and binding setup, because those steps use the controls it
        /// creates.
        /// </summary>
        public CtrlOpportunityPreviewer()
        {
            //Initialize field
            m_OpportunityDB = ServerProvider.Server.OpportunityDB;

            // Initialize the designer
            InitializeComponent();

            //Initialize UI
            InitializeUIProperty();
            InitializeDataBinding();

            //Register UI event handler.
            RegisterEventHandler();
        }

        #endregion
        #region ==========Initialize==========

        /// <summary>
        /// Suspending layout around the property and language changes means layout runs once, on
        /// `ResumeLayout`/`PerformLayout`, not after each change.
        /// </summary>
        private void InitializeUIProperty()
        {
            this.SuspendLayout();

            InitializeControlProperty();

            // Grid layouts saved or restored for the tracking view leave out data settings such as
            // sorting, grouping and filtering.
            m_grvTracking.OptionsLayout.StoreDataSettings = false;

            ChangeUILanguage();

            this.ResumeLayout();
            this.PerformLayout();
        }

        private void InitializeDataBinding()
        {
            // Each binding has formatting enabled and uses `OnPropertyChanged`, so a value would
            // be written back to the entity as it changes in the editor, not on validation.
            m_txtName.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.Name), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtCreatedOn.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.CreatedOn), true, DataSourceUpdateMode.OnPropertyChanged);
            // `DataBindings[0]` is the binding just added, since the editor has no other binding.
            // A `Format` handler runs only when the value goes into the editor, so it can change
            // the shown text but not the stored date.
            m_txtCreatedOn.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            m_txtCloseDate.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.ExpiryDate), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtCloseDate.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            m_txtExtra.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.FollowUpDate), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtExtra.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            // The progress bar takes `Probability` as its edit value, not as text.
            m_pbProbability.DataBindings.Add(nameof(ProgressBarControl.EditValue), m_bdsEntity, nameof(Opportunity.Probability), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtStage.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.Stage), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtType.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.Type), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtField1.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.CustomField1), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtField2.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.CustomField2), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtField3.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.CustomField3), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtField4.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.CustomField4), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtField5.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.CustomField5), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtField6.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.CustomField6), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtField7.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.CustomField7), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtField8.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.CustomField8), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtComments.DataBindings.Add(nameof(MemoEdit.Text), m_bdsEntity, nameof(Opportunity.Comment), true, DataSourceUpdateMode.OnPropertyChanged);

            // The links and the history grid get the loaded entity's lists in OnLoaded: under Mono a source chained to
            // the entity source by DataMember fails when that source is given the next entity.

            m_grdTracking.DataSource = m_bdsExtra2;
            // The column field names must match `OpportunityTracking` property names, because
            // `OnLoaded` fills `m_bdsExtra2` with `Entity.Trackings`.
            m_colTracking3.FieldName = nameof(OpportunityTracking.ModifiedOn);
            m_colTracking1.FieldName = nameof(OpportunityTracking.Stage);
            m_colTracking2.FieldName = nameof(OpportunityTracking.UserId);

            // The editor is bound to the owner id, and the `Format` handler turns that id into the
            // text shown.
            m_txtCreatedBy.DataBindings.Add(nameof(TextEdit.Text), m_bdsEntity, nameof(Opportunity.OwnerId), true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtCreatedBy.DataBindings[0].Format += EntityBindingUtils.SwitchToUserName;
        }

        private void RegisterEventHandler()
        {
            // Registered once, from the constructor, so the handler is not attached again for each
            // loaded entity.
            m_grvTracking.CustomColumnDisplayText += OnTrackingCustomColumnDisplayText;
        }
        #endregion
        /// <summary>
        /// Runs for each entity the preview loads. The list sources are refilled here, not chained
        /// to `m_bdsEntity`.
        /// </summary>
        protected override void OnLoaded()
        {
            // The related items are copied to a list. `Trackings` is given to its source as it is.
            m_bdsExtra1.DataSource = Entity.RelatedItems.ToList();
            m_bdsExtra2.DataSource = Entity.Trackings;
            ApplyFieldVisibility();
            LoadCustomFields();

            m_ctrlAssignTo.Bind(m_bdsEntity);
            m_ctrlAssignTo.SetReadOnly();
            m_ctrlAssignTo.Caption = OpportunityFieldsConfig.InstanceOf().AssignToField.ToString();
            // `Assignees` is expected to be non-null, because its `Count` is read directly.
            bool haveAssigness = Entity.Assignees.Count > 0;

            m_ctrlLinkTo.Bind(m_bdsEntity);
            m_ctrlLinkTo.SetReadOnly();
            m_ctrlLinkTo.Caption = OpportunityFieldsConfig.InstanceOf().LinkedToField.ToString();
            // True only when `RelatedEntities` is non-null and has at least one item.
            bool haveLinkedTo = Entity?.RelatedEntities != null && Entity?.RelatedEntities.Any() == true;

            // With no assignees and no links, the whole links-and-assignees panel is hidden
            // whatever the configuration says. Example: two assignees, no links and
            // `AssignToField` visible gives an outer panel shown, the assigned-to panel shown and
            // the linked-to panel hidden.
            if (haveAssigness || haveLinkedTo)
            {
                m_pnlLinksAndAssignedTo.Visible = OpportunityFieldsConfig.InstanceOf().LinkedToField.IsVisible
                        || OpportunityFieldsConfig.InstanceOf().AssignToField.IsVisible;
                m_pnlAssignedTo.Visible = haveAssigness && OpportunityFieldsConfig.InstanceOf().AssignToField.IsVisible;
                m_pnlLinkedTo.Visible = haveLinkedTo && OpportunityFieldsConfig.InstanceOf().LinkedToField.IsVisible;
            }
            else
            {
                m_pnlLinksAndAssignedTo.Visible = false;
            }

            // Hidden when the comment is null, empty or only whitespace.
            m_pnlComments.Visible = !string.IsNullOrWhiteSpace(Entity.Comment);
            // Shown only when the attachment field is configured visible and the entity has at
            // least one attachment.
            m_pnlAttachment.Visible = OpportunityFieldsConfig.InstanceOf().AttachmentField.IsVisible && Entity.Attachments.Count > 0;
            m_ctrlAttachment.SetReadOnly();
            // The attachment control gets a view model built from the entity and the global lists
            // of types, stages and currencies.
            m_ctrlAttachment.Bind(new OpportunityViewModel(Entity, OpportunityGlobal.OpportunityTypes, OpportunityGlobal.OpportunityStages, PropertyGlobal.Currencies));

            // Probability and sales amount are shown only when the entity has a non-empty `Id`.
            // The panels that hold them are also switched further down by configuration.
            m_pbProbability.Visible = m_txtSalesAmount.Visible = Entity.Id != Guid.Empty;

            // The linked-items control is bound and set up only when its panel will be visible.
            bool visibleLinkedItems = Entity.RelatedItems.Any() && OpportunityFieldsConfig.InstanceOf().LinkedItemsField.IsVisible;

            m_pnlLinksItems.Visible = visibleLinkedItems;
            if (visibleLinkedItems)
            {
                m_ctrlLinkedItem.Bind(m_bdsExtra1);
                m_ctrlLinkedItem.OwnerItem = new OwnerItem(ItemType.Opportunity, Entity.OwnerId);
                m_ctrlLinkedItem.Entity = new Entity(EntityType.Opportunity, Entity.Id);
                m_ctrlLinkedItem.Caption = OpportunityFieldsConfig.InstanceOf().LinkedItemsField.ToString();
            }

            // Puts focus on the first history row each time an entity is loaded.
            m_grvTracking.FocusedRowHandle = 0;
            // The currency symbol and amount are joined with a space. For example, symbol "€" and
            // amount 1500 give "€ 1500". With no currency, the null symbol formats as empty, which
            // gives " 1500".
            m_txtSalesAmount.Text = string.Format("{0} {1}", Entity.Currency?.Symbol, Entity.SaleAmount);

            // These configuration-driven flags apply to every entity, apart from the
            // data-dependent choices made above for links, comments and attachments.
            m_pnlName.Visible = OpportunityFieldsConfig.InstanceOf().NameField.IsVisible;
            m_pnlType.Visible = OpportunityFieldsConfig.InstanceOf().TypeField.IsVisible;
            m_pnlStage.Visible = OpportunityFieldsConfig.InstanceOf().StageField.IsVisible;
            m_pnlSalesAmount.Visible = OpportunityFieldsConfig.InstanceOf().SalesAmountField.IsVisible;
            m_pnlProbability.Visible = OpportunityFieldsConfig.InstanceOf().ProbabilityField.IsVisible;
            m_pnlCloseDate.Visible = OpportunityFieldsConfig.InstanceOf().CloseDateField.IsVisible;
            m_pnlExtra.Visible = OpportunityFieldsConfig.InstanceOf().FollowUpDateField.IsVisible;
            m_pnlField1.Visible = OpportunityFieldsConfig.InstanceOf().CustomField1Field.IsVisible;
            m_pnlField2.Visible = OpportunityFieldsConfig.InstanceOf().CustomField2Field.IsVisible;
            m_pnlField3.Visible = OpportunityFieldsConfig.InstanceOf().CustomField3Field.IsVisible;
            m_pnlField4.Visible = OpportunityFieldsConfig.InstanceOf().CustomField4Field.IsVisible;
            m_pnlField5.Visible = OpportunityFieldsConfig.InstanceOf().CustomField5Field.IsVisible;
            m_pnlField6.Visible = OpportunityFieldsConfig.InstanceOf().CustomField6Field.IsVisible;
            m_pnlField7.Visible = OpportunityFieldsConfig.InstanceOf().CustomField7Field.IsVisible;
            m_pnlField8.Visible = OpportunityFieldsConfig.InstanceOf().CustomField8Field.IsVisible;
            m_pnlTracking.Visible = OpportunityFieldsConfig.InstanceOf().ViewHistoryField.IsVisible;

            // Called last so it sees the final `Visible` value of every panel set in this method.
            ArrangePanels();
        }
    }
}
