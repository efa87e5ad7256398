using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
namespace PELDEBEX.Client.Panel
{
    public partial class CtrlOpportunityPreviewer : CtrlOpportunityPreviewerBase
    {
        #region Components

        private DevExpress.XtraEditors.LabelControl m_lblAttachment;
        private DevExpress.XtraEditors.PanelControl m_pnlLinksItems;
        private CtrlLinkedItem m_ctrlLinkedItem;
        private DevExpress.XtraEditors.LabelControl m_lblComments;
        /// <summary>
        /// The memo is anchored on all four sides, so it grows with its panel, which keeps a
        /// minimum height of 70.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit m_txtComments;
        private DevExpress.XtraEditors.PanelControl m_pnlComments;
        /// <summary>
        /// Custom fields fill the 2 px gap below the built-in panel (8 + 443 = 451). The panel has
        /// a minimum size of 357 x 20, so it keeps that height even when empty.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl m_pnlCustomField;
        /// <summary>
        /// Assigned-to and link-to sit side by side: 3 + 244 + 3 + 3 + 246 = 499 px, which fits the
        /// 569 px flow width. Widening either one can wrap the other onto a new line.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel m_flpLinksAndAssignedTo;
        private DevExpress.XtraEditors.PanelControl m_pnlAssignedTo;
        private CtrlOpportunityAssignTo m_ctrlAssignTo;
        private DevExpress.XtraEditors.PanelControl m_pnlLinkedTo;
        private CtrlOpportunityLinkTo m_ctrlLinkTo;
        private DevExpress.XtraEditors.PanelControl m_pnlLinksAndAssignedTo;
        /// <summary>
        /// Fields show in the order their panels are added to this flow panel. Its width is held
        /// between 553 and 700.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel m_flpBuildInFields;
        private DevExpress.XtraEditors.PanelControl m_pnlName;
        private DevExpress.XtraEditors.TextEdit m_txtName;
        private DevExpress.XtraEditors.LabelControl m_lblName;
        private DevExpress.XtraEditors.PanelControl m_pnlType;
        private DevExpress.XtraEditors.TextEdit m_txtType;
        private DevExpress.XtraEditors.LabelControl m_lblType;
        private DevExpress.XtraEditors.PanelControl m_pnlStage;
        private DevExpress.XtraEditors.TextEdit m_txtStage;
        private DevExpress.XtraEditors.LabelControl m_lblStage;
        private DevExpress.XtraEditors.PanelControl m_pnlCloseDate;
        private DevExpress.XtraEditors.TextEdit m_txtCloseDate;
        private DevExpress.XtraEditors.LabelControl m_lblCloseDate;
        private DevExpress.XtraEditors.PanelControl m_pnlExtra;
        private DevExpress.XtraEditors.TextEdit m_txtExtra;
        private DevExpress.XtraEditors.LabelControl m_lblExtra;
        private DevExpress.XtraEditors.PanelControl m_pnlSalesAmount;
        /// <summary>
        /// Shown with a numeric display format, so the bound value must be numeric for formatting
        /// to apply.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit m_txtSalesAmount;
        private DevExpress.XtraEditors.LabelControl m_lblSalesAmount;
        private DevExpress.XtraEditors.PanelControl m_pnlProbability;
        /// <summary>
        /// Start and end colours are the same, so the bar draws as a flat solid fill. It is
        /// read-only and cannot take focus.
        /// </summary>
        private DevExpress.XtraEditors.ProgressBarControl m_pbProbability;
        private DevExpress.XtraEditors.LabelControl m_lblProbability;
        private DevExpress.XtraEditors.PanelControl m_pnlField1;
        private DevExpress.XtraEditors.TextEdit m_txtField1;
        private DevExpress.XtraEditors.LabelControl m_lblField1;
        private DevExpress.XtraEditors.PanelControl m_pnlField2;
        private DevExpress.XtraEditors.TextEdit m_txtField2;
        private DevExpress.XtraEditors.LabelControl m_lblField2;
        private DevExpress.XtraEditors.PanelControl m_pnlField3;
        private DevExpress.XtraEditors.TextEdit m_txtField3;
        private DevExpress.XtraEditors.LabelControl m_lblField3;
        private DevExpress.XtraEditors.PanelControl m_pnlField4;
        private DevExpress.XtraEditors.TextEdit m_txtField4;
        private DevExpress.XtraEditors.LabelControl m_lblField4;
        private DevExpress.XtraEditors.PanelControl m_pnlField5;
        private DevExpress.XtraEditors.TextEdit m_txtField5;
        private DevExpress.XtraEditors.LabelControl m_lblField5;
        private DevExpress.XtraEditors.PanelControl m_pnlField6;
        private DevExpress.XtraEditors.TextEdit m_txtField6;
        private DevExpress.XtraEditors.LabelControl m_lblField6;
        private DevExpress.XtraEditors.PanelControl m_pnlField7;
        private DevExpress.XtraEditors.TextEdit m_txtField7;
        private DevExpress.XtraEditors.LabelControl m_lblField7;
        private DevExpress.XtraEditors.PanelControl m_pnlField8;
        private DevExpress.XtraEditors.TextEdit m_txtField8;
        private DevExpress.XtraEditors.LabelControl m_lblField8;
        private DevExpress.XtraEditors.PanelControl m_pnlCreatedBy;
        private DevExpress.XtraEditors.TextEdit m_txtCreatedBy;
        private DevExpress.XtraEditors.LabelControl m_lblCreatedBy;
        private DevExpress.XtraEditors.PanelControl m_pnlCreatedOn;
        private DevExpress.XtraEditors.TextEdit m_txtCreatedOn;
        private DevExpress.XtraEditors.LabelControl m_lblCreatedOn;
        /// <summary>
        /// The outer panels stack top to bottom by fixed Location Y, not by docking: built-in
        /// fields at 8 (height 443), custom fields at 453, comments at 480, links and assignees at
        /// 589, attachments at 708, linked items at 853, tracking at 991. Resizing one panel means
        /// moving every panel below it.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl m_pnlBuildInFields;
        private DevExpress.XtraEditors.PanelControl m_pnlAttachment;
        private CtrlOpportunityAttachment m_ctrlAttachment;
        private DevExpress.XtraEditors.PanelControl m_pnlTracking;
        private DevExpress.XtraEditors.LabelControl m_lblTracking;
        /// <summary>
        /// Rows are sorted descending by m_colTracking3. Every column is read-only and cannot take
        /// focus, so the grid is for display only.
        /// </summary>
        private DevExpress.XtraGrid.GridControl m_grdTracking;
        private DevExpress.XtraGrid.Views.Grid.GridView m_grvTracking;
        private DevExpress.XtraGrid.Columns.GridColumn m_colTracking1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repTrackingText;
        private DevExpress.XtraGrid.Columns.GridColumn m_colTracking2;
        private DevExpress.XtraGrid.Columns.GridColumn m_colTracking3;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar m_repTrackingProgress;
        private System.Windows.Forms.BindingSource m_bdsExtra1;
        private System.Windows.Forms.BindingSource m_bdsExtra2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer m_components;

        #endregion Components

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_components = new System.ComponentModel.Container();
            this.m_lblAttachment = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlLinksItems = new DevExpress.XtraEditors.PanelControl();
            this.m_ctrlLinkedItem = new PELDEBEX.Client.Panel.CtrlLinkedItem();
            this.m_lblComments = new DevExpress.XtraEditors.LabelControl();
            this.m_txtComments = new DevExpress.XtraEditors.MemoEdit();
            this.m_pnlComments = new DevExpress.XtraEditors.PanelControl();
            this.m_pnlCustomField = new DevExpress.XtraEditors.PanelControl();
            this.m_flpLinksAndAssignedTo = new System.Windows.Forms.FlowLayoutPanel();
            this.m_pnlAssignedTo = new DevExpress.XtraEditors.PanelControl();
            this.m_ctrlAssignTo = new PELDEBEX.Client.Panel.CtrlOpportunityAssignTo();
            this.m_pnlLinkedTo = new DevExpress.XtraEditors.PanelControl();
            this.m_ctrlLinkTo = new PELDEBEX.Client.Panel.CtrlOpportunityLinkTo();
            this.m_pnlLinksAndAssignedTo = new DevExpress.XtraEditors.PanelControl();
            this.m_flpBuildInFields = new System.Windows.Forms.FlowLayoutPanel();
            this.m_pnlName = new DevExpress.XtraEditors.PanelControl();
            this.m_txtName = new DevExpress.XtraEditors.TextEdit();
            this.m_lblName = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlType = new DevExpress.XtraEditors.PanelControl();
            this.m_txtType = new DevExpress.XtraEditors.TextEdit();
            this.m_lblType = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlStage = new DevExpress.XtraEditors.PanelControl();
            this.m_txtStage = new DevExpress.XtraEditors.TextEdit();
            this.m_lblStage = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlCloseDate = new DevExpress.XtraEditors.PanelControl();
            this.m_txtCloseDate = new DevExpress.XtraEditors.TextEdit();
            this.m_lblCloseDate = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlExtra = new DevExpress.XtraEditors.PanelControl();
            this.m_txtExtra = new DevExpress.XtraEditors.TextEdit();
            this.m_lblExtra = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlSalesAmount = new DevExpress.XtraEditors.PanelControl();
            this.m_txtSalesAmount = new DevExpress.XtraEditors.TextEdit();
            this.m_lblSalesAmount = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlProbability = new DevExpress.XtraEditors.PanelControl();
            this.m_pbProbability = new DevExpress.XtraEditors.ProgressBarControl();
            this.m_lblProbability = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlField1 = new DevExpress.XtraEditors.PanelControl();
            this.m_txtField1 = new DevExpress.XtraEditors.TextEdit();
            this.m_lblField1 = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlField2 = new DevExpress.XtraEditors.PanelControl();
            this.m_txtField2 = new DevExpress.XtraEditors.TextEdit();
            this.m_lblField2 = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlField3 = new DevExpress.XtraEditors.PanelControl();
            this.m_txtField3 = new DevExpress.XtraEditors.TextEdit();
            this.m_lblField3 = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlField4 = new DevExpress.XtraEditors.PanelControl();
            this.m_txtField4 = new DevExpress.XtraEditors.TextEdit();
            this.m_lblField4 = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlField5 = new DevExpress.XtraEditors.PanelControl();
            this.m_txtField5 = new DevExpress.XtraEditors.TextEdit();
            this.m_lblField5 = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlField6 = new DevExpress.XtraEditors.PanelControl();
            this.m_txtField6 = new DevExpress.XtraEditors.TextEdit();
            this.m_lblField6 = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlField7 = new DevExpress.XtraEditors.PanelControl();
            this.m_txtField7 = new DevExpress.XtraEditors.TextEdit();
            this.m_lblField7 = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlField8 = new DevExpress.XtraEditors.PanelControl();
            this.m_txtField8 = new DevExpress.XtraEditors.TextEdit();
            this.m_lblField8 = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlCreatedBy = new DevExpress.XtraEditors.PanelControl();
            this.m_txtCreatedBy = new DevExpress.XtraEditors.TextEdit();
            this.m_lblCreatedBy = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlCreatedOn = new DevExpress.XtraEditors.PanelControl();
            this.m_txtCreatedOn = new DevExpress.XtraEditors.TextEdit();
            this.m_lblCreatedOn = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlBuildInFields = new DevExpress.XtraEditors.PanelControl();
            this.m_pnlAttachment = new DevExpress.XtraEditors.PanelControl();
            this.m_ctrlAttachment = new PELDEBEX.Client.Panel.CtrlOpportunityAttachment();
            this.m_pnlTracking = new DevExpress.XtraEditors.PanelControl();
            this.m_lblTracking = new DevExpress.XtraEditors.LabelControl();
            this.m_grdTracking = new DevExpress.XtraGrid.GridControl();
            this.m_grvTracking = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_colTracking1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repTrackingText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.m_colTracking2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colTracking3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repTrackingProgress = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.m_bdsExtra1 = new System.Windows.Forms.BindingSource(this.m_components);
            this.m_bdsExtra2 = new System.Windows.Forms.BindingSource(this.m_components);
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLinksItems)).BeginInit();
            this.m_pnlLinksItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlComments)).BeginInit();
            this.m_pnlComments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCustomField)).BeginInit();
            this.m_flpLinksAndAssignedTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlAssignedTo)).BeginInit();
            this.m_pnlAssignedTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLinkedTo)).BeginInit();
            this.m_pnlLinkedTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLinksAndAssignedTo)).BeginInit();
            this.m_pnlLinksAndAssignedTo.SuspendLayout();
            this.m_flpBuildInFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlName)).BeginInit();
            this.m_pnlName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlType)).BeginInit();
            this.m_pnlType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlStage)).BeginInit();
            this.m_pnlStage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtStage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCloseDate)).BeginInit();
            this.m_pnlCloseDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCloseDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlExtra)).BeginInit();
            this.m_pnlExtra.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtExtra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlSalesAmount)).BeginInit();
            this.m_pnlSalesAmount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtSalesAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlProbability)).BeginInit();
            this.m_pnlProbability.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbProbability.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField1)).BeginInit();
            this.m_pnlField1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField2)).BeginInit();
            this.m_pnlField2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField3)).BeginInit();
            this.m_pnlField3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField4)).BeginInit();
            this.m_pnlField4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField5)).BeginInit();
            this.m_pnlField5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField6)).BeginInit();
            this.m_pnlField6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField7)).BeginInit();
            this.m_pnlField7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField8)).BeginInit();
            this.m_pnlField8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCreatedBy)).BeginInit();
            this.m_pnlCreatedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCreatedBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCreatedOn)).BeginInit();
            this.m_pnlCreatedOn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCreatedOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlBuildInFields)).BeginInit();
            this.m_pnlBuildInFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlAttachment)).BeginInit();
            this.m_pnlAttachment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlTracking)).BeginInit();
            this.m_pnlTracking.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grdTracking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvTracking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repTrackingText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repTrackingProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsExtra1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsExtra2)).BeginInit();
            this.SuspendLayout();

            // m_lblAttachment
            this.m_lblAttachment.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblAttachment.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblAttachment.Appearance.Options.UseFont = true;
            this.m_lblAttachment.Appearance.Options.UseForeColor = true;
            this.m_lblAttachment.Location = new System.Drawing.Point(12, 9);
            this.m_lblAttachment.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9736);
            this.m_lblAttachment.Size = new System.Drawing.Size(77, 13);
            this.m_lblAttachment.TabIndex = 0;
            this.m_lblAttachment.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9772);

            // m_pnlLinksItems
            this.m_pnlLinksItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_pnlLinksItems.Appearance.BackColor = System.Drawing.Color.White;
            this.m_pnlLinksItems.Appearance.Options.UseBackColor = true;
            this.m_pnlLinksItems.Controls.Add(this.m_ctrlLinkedItem);
            this.m_pnlLinksItems.Location = new System.Drawing.Point(6, 853);
            this.m_pnlLinksItems.LookAndFeel.SkinName = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9800);
            this.m_pnlLinksItems.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_pnlLinksItems.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9826);
            this.m_pnlLinksItems.Size = new System.Drawing.Size(573, 131);
            this.m_pnlLinksItems.TabIndex = 82;

            // m_ctrlLinkedItem
            this.m_ctrlLinkedItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlLinkedItem.Location = new System.Drawing.Point(2, 2);
            this.m_ctrlLinkedItem.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9860);
            this.m_ctrlLinkedItem.Size = new System.Drawing.Size(569, 127);
            this.m_ctrlLinkedItem.TabIndex = 0;

            // m_lblComments
            this.m_lblComments.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblComments.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblComments.Appearance.Options.UseFont = true;
            this.m_lblComments.Appearance.Options.UseForeColor = true;
            this.m_lblComments.Location = new System.Drawing.Point(9, 6);
            this.m_lblComments.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9896);
            this.m_lblComments.Size = new System.Drawing.Size(64, 13);
            this.m_lblComments.TabIndex = 0;
            this.m_lblComments.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9926);

            // m_txtComments
            this.m_txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtComments.EditValue = "";
            this.m_txtComments.Location = new System.Drawing.Point(91, 7);
            this.m_txtComments.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9948);
            this.m_txtComments.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtComments.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtComments.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtComments.Properties.ReadOnly = true;
            this.m_txtComments.Size = new System.Drawing.Size(510, 93);
            this.m_txtComments.TabIndex = 1;

            // m_pnlComments
            this.m_pnlComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_pnlComments.Appearance.BackColor = System.Drawing.Color.White;
            this.m_pnlComments.Appearance.Options.UseBackColor = true;
            this.m_pnlComments.Controls.Add(this.m_txtComments);
            this.m_pnlComments.Controls.Add(this.m_lblComments);
            this.m_pnlComments.Location = new System.Drawing.Point(6, 480);
            this.m_pnlComments.LookAndFeel.SkinName = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9800);
            this.m_pnlComments.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_pnlComments.MinimumSize = new System.Drawing.Size(0, 70);
            this.m_pnlComments.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9978);
            this.m_pnlComments.Size = new System.Drawing.Size(573, 103);
            this.m_pnlComments.TabIndex = 1;

            // m_pnlCustomField
            this.m_pnlCustomField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_pnlCustomField.Appearance.BackColor = System.Drawing.Color.White;
            this.m_pnlCustomField.Appearance.Options.UseBackColor = true;
            this.m_pnlCustomField.Location = new System.Drawing.Point(6, 453);
            this.m_pnlCustomField.LookAndFeel.SkinName = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9800);
            this.m_pnlCustomField.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_pnlCustomField.MinimumSize = new System.Drawing.Size(357, 20);
            this.m_pnlCustomField.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10008);
            this.m_pnlCustomField.Size = new System.Drawing.Size(573, 20);
            this.m_pnlCustomField.TabIndex = 79;

            // m_flpLinksAndAssignedTo
            this.m_flpLinksAndAssignedTo.AutoSize = true;
            this.m_flpLinksAndAssignedTo.BackColor = System.Drawing.Color.White;
            this.m_flpLinksAndAssignedTo.Controls.Add(this.m_pnlAssignedTo);
            this.m_flpLinksAndAssignedTo.Controls.Add(this.m_pnlLinkedTo);
            this.m_flpLinksAndAssignedTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flpLinksAndAssignedTo.Location = new System.Drawing.Point(2, 2);
            this.m_flpLinksAndAssignedTo.Margin = new System.Windows.Forms.Padding(0);
            this.m_flpLinksAndAssignedTo.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10044);
            this.m_flpLinksAndAssignedTo.Size = new System.Drawing.Size(569, 109);
            this.m_flpLinksAndAssignedTo.TabIndex = 0;

            // m_pnlAssignedTo
            this.m_pnlAssignedTo.Appearance.BackColor = System.Drawing.Color.White;
            this.m_pnlAssignedTo.Appearance.Options.UseBackColor = true;
            this.m_pnlAssignedTo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlAssignedTo.Controls.Add(this.m_ctrlAssignTo);
            this.m_pnlAssignedTo.Location = new System.Drawing.Point(3, 3);
            this.m_pnlAssignedTo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_pnlAssignedTo.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10088);
            this.m_pnlAssignedTo.Size = new System.Drawing.Size(244, 100);
            this.m_pnlAssignedTo.TabIndex = 68;

            // m_ctrlAssignTo
            this.m_ctrlAssignTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlAssignTo.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlAssignTo.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3984);
            this.m_ctrlAssignTo.Size = new System.Drawing.Size(244, 100);
            this.m_ctrlAssignTo.TabIndex = 0;

            // m_pnlLinkedTo
            this.m_pnlLinkedTo.Appearance.BackColor = System.Drawing.Color.White;
            this.m_pnlLinkedTo.Appearance.Options.UseBackColor = true;
            this.m_pnlLinkedTo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlLinkedTo.Controls.Add(this.m_ctrlLinkTo);
            this.m_pnlLinkedTo.Location = new System.Drawing.Point(253, 3);
            this.m_pnlLinkedTo.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.m_pnlLinkedTo.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3874);
            this.m_pnlLinkedTo.Size = new System.Drawing.Size(246, 100);
            this.m_pnlLinkedTo.TabIndex = 69;

            // m_ctrlLinkTo
            this.m_ctrlLinkTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlLinkTo.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlLinkTo.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10122);
            this.m_ctrlLinkTo.Size = new System.Drawing.Size(246, 100);
            this.m_ctrlLinkTo.TabIndex = 0;

            // m_pnlLinksAndAssignedTo
            this.m_pnlLinksAndAssignedTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_pnlLinksAndAssignedTo.Controls.Add(this.m_flpLinksAndAssignedTo);
            this.m_pnlLinksAndAssignedTo.Location = new System.Drawing.Point(6, 589);
            this.m_pnlLinksAndAssignedTo.LookAndFeel.SkinName = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9800);
            this.m_pnlLinksAndAssignedTo.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_pnlLinksAndAssignedTo.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10150);
            this.m_pnlLinksAndAssignedTo.Size = new System.Drawing.Size(573, 113);
            this.m_pnlLinksAndAssignedTo.TabIndex = 81;

            // m_flpBuildInFields
            this.m_flpBuildInFields.BackColor = System.Drawing.Color.White;
            this.m_flpBuildInFields.Controls.Add(this.m_pnlName);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlType);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlStage);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlCloseDate);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlExtra);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlSalesAmount);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlProbability);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlField1);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlField2);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlField3);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlField4);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlField5);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlField6);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlField7);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlField8);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlCreatedBy);
            this.m_flpBuildInFields.Controls.Add(this.m_pnlCreatedOn);
            this.m_flpBuildInFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flpBuildInFields.Location = new System.Drawing.Point(2, 2);
            this.m_flpBuildInFields.MaximumSize = new System.Drawing.Size(700, 0);
            this.m_flpBuildInFields.MinimumSize = new System.Drawing.Size(553, 0);
            this.m_flpBuildInFields.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10200);
            this.m_flpBuildInFields.Size = new System.Drawing.Size(569, 439);
            this.m_flpBuildInFields.TabIndex = 0;

            // m_pnlName
            this.m_pnlName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_pnlName.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlName.Controls.Add(this.m_txtName);
            this.m_pnlName.Controls.Add(this.m_lblName);
            this.m_pnlName.Location = new System.Drawing.Point(1, 1);
            this.m_pnlName.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlName.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1204);
            this.m_pnlName.Size = new System.Drawing.Size(498, 25);
            this.m_pnlName.TabIndex = 0;

            // m_txtName
            this.m_txtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtName.Location = new System.Drawing.Point(101, 4);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtName.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1226);
            this.m_txtName.Properties.AllowFocused = false;
            this.m_txtName.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtName.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtName.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtName.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtName.Properties.ReadOnly = true;
            this.m_txtName.Size = new System.Drawing.Size(391, 18);
            this.m_txtName.TabIndex = 1;

            // m_lblName
            this.m_lblName.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblName.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblName.Appearance.Options.UseFont = true;
            this.m_lblName.Appearance.Options.UseForeColor = true;
            this.m_lblName.AutoEllipsis = true;
            this.m_lblName.Location = new System.Drawing.Point(9, 6);
            this.m_lblName.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1248);
            this.m_lblName.Size = new System.Drawing.Size(35, 13);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1270);

            // m_pnlType
            this.m_pnlType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlType.Controls.Add(this.m_txtType);
            this.m_pnlType.Controls.Add(this.m_lblType);
            this.m_pnlType.Location = new System.Drawing.Point(1, 28);
            this.m_pnlType.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlType.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1284);
            this.m_pnlType.Size = new System.Drawing.Size(498, 25);
            this.m_pnlType.TabIndex = 1;

            // m_txtType
            this.m_txtType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtType.Location = new System.Drawing.Point(101, 4);
            this.m_txtType.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtType.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10222);
            this.m_txtType.Properties.AllowFocused = false;
            this.m_txtType.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtType.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtType.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtType.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtType.Properties.ReadOnly = true;
            this.m_txtType.Size = new System.Drawing.Size(391, 18);
            this.m_txtType.TabIndex = 1;

            // m_lblType
            this.m_lblType.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblType.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblType.Appearance.Options.UseFont = true;
            this.m_lblType.Appearance.Options.UseForeColor = true;
            this.m_lblType.AutoEllipsis = true;
            this.m_lblType.Location = new System.Drawing.Point(9, 6);
            this.m_lblType.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1328);
            this.m_lblType.Size = new System.Drawing.Size(31, 13);
            this.m_lblType.TabIndex = 0;
            this.m_lblType.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10244);

            // m_pnlStage
            this.m_pnlStage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlStage.Controls.Add(this.m_txtStage);
            this.m_pnlStage.Controls.Add(this.m_lblStage);
            this.m_pnlStage.Location = new System.Drawing.Point(1, 55);
            this.m_pnlStage.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlStage.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1350);
            this.m_pnlStage.Size = new System.Drawing.Size(498, 25);
            this.m_pnlStage.TabIndex = 2;

            // m_txtStage
            this.m_txtStage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtStage.Location = new System.Drawing.Point(101, 4);
            this.m_txtStage.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtStage.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10258);
            this.m_txtStage.Properties.AllowFocused = false;
            this.m_txtStage.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtStage.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtStage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtStage.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtStage.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtStage.Properties.ReadOnly = true;
            this.m_txtStage.Size = new System.Drawing.Size(391, 18);
            this.m_txtStage.TabIndex = 1;

            // m_lblStage
            this.m_lblStage.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblStage.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblStage.Appearance.Options.UseFont = true;
            this.m_lblStage.Appearance.Options.UseForeColor = true;
            this.m_lblStage.AutoEllipsis = true;
            this.m_lblStage.Location = new System.Drawing.Point(9, 6);
            this.m_lblStage.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1398);
            this.m_lblStage.Size = new System.Drawing.Size(36, 13);
            this.m_lblStage.TabIndex = 0;
            this.m_lblStage.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1422);

            // m_pnlCloseDate
            this.m_pnlCloseDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlCloseDate.Controls.Add(this.m_txtCloseDate);
            this.m_pnlCloseDate.Controls.Add(this.m_lblCloseDate);
            this.m_pnlCloseDate.Location = new System.Drawing.Point(1, 82);
            this.m_pnlCloseDate.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlCloseDate.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1760);
            this.m_pnlCloseDate.Size = new System.Drawing.Size(498, 25);
            this.m_pnlCloseDate.TabIndex = 3;

            // m_txtCloseDate
            this.m_txtCloseDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtCloseDate.Location = new System.Drawing.Point(101, 4);
            this.m_txtCloseDate.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtCloseDate.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10282);
            this.m_txtCloseDate.Properties.AllowFocused = false;
            this.m_txtCloseDate.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtCloseDate.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtCloseDate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtCloseDate.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtCloseDate.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtCloseDate.Properties.ReadOnly = true;
            this.m_txtCloseDate.Size = new System.Drawing.Size(391, 18);
            this.m_txtCloseDate.TabIndex = 1;

            // m_lblCloseDate
            this.m_lblCloseDate.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblCloseDate.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblCloseDate.Appearance.Options.UseFont = true;
            this.m_lblCloseDate.Appearance.Options.UseForeColor = true;
            this.m_lblCloseDate.AutoEllipsis = true;
            this.m_lblCloseDate.Location = new System.Drawing.Point(9, 6);
            this.m_lblCloseDate.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1874);
            this.m_lblCloseDate.Size = new System.Drawing.Size(62, 13);
            this.m_lblCloseDate.TabIndex = 0;
            this.m_lblCloseDate.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10316);

            // m_pnlExtra
            this.m_pnlExtra.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlExtra.Controls.Add(this.m_txtExtra);
            this.m_pnlExtra.Controls.Add(this.m_lblExtra);
            this.m_pnlExtra.Location = new System.Drawing.Point(2, 107);
            this.m_pnlExtra.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlExtra.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1932);
            this.m_pnlExtra.Size = new System.Drawing.Size(498, 25);
            this.m_pnlExtra.TabIndex = 4;

            // m_txtExtra
            this.m_txtExtra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtExtra.Location = new System.Drawing.Point(101, 4);
            this.m_txtExtra.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtExtra.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10342);
            this.m_txtExtra.Properties.AllowFocused = false;
            this.m_txtExtra.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtExtra.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtExtra.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtExtra.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtExtra.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtExtra.Properties.ReadOnly = true;
            this.m_txtExtra.Size = new System.Drawing.Size(391, 18);
            this.m_txtExtra.TabIndex = 1;

            // m_lblExtra
            this.m_lblExtra.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblExtra.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblExtra.Appearance.Options.UseFont = true;
            this.m_lblExtra.Appearance.Options.UseForeColor = true;
            this.m_lblExtra.AutoEllipsis = true;
            this.m_lblExtra.Location = new System.Drawing.Point(9, 6);
            this.m_lblExtra.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2056);
            this.m_lblExtra.Size = new System.Drawing.Size(84, 13);
            this.m_lblExtra.TabIndex = 0;
            this.m_lblExtra.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10380);

            // m_pnlSalesAmount
            this.m_pnlSalesAmount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlSalesAmount.Controls.Add(this.m_txtSalesAmount);
            this.m_pnlSalesAmount.Controls.Add(this.m_lblSalesAmount);
            this.m_pnlSalesAmount.Location = new System.Drawing.Point(1, 109);
            this.m_pnlSalesAmount.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlSalesAmount.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1438);
            this.m_pnlSalesAmount.Size = new System.Drawing.Size(498, 25);
            this.m_pnlSalesAmount.TabIndex = 4;

            // m_txtSalesAmount
            this.m_txtSalesAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtSalesAmount.Location = new System.Drawing.Point(101, 4);
            this.m_txtSalesAmount.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtSalesAmount.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10414);
            this.m_txtSalesAmount.Properties.AllowFocused = false;
            this.m_txtSalesAmount.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtSalesAmount.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtSalesAmount.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtSalesAmount.Properties.DisplayFormat.FormatString = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(8032);
            this.m_txtSalesAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_txtSalesAmount.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtSalesAmount.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtSalesAmount.Properties.ReadOnly = true;
            this.m_txtSalesAmount.Size = new System.Drawing.Size(391, 18);
            this.m_txtSalesAmount.TabIndex = 1;

            // m_lblSalesAmount
            this.m_lblSalesAmount.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblSalesAmount.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblSalesAmount.Appearance.Options.UseFont = true;
            this.m_lblSalesAmount.Appearance.Options.UseForeColor = true;
            this.m_lblSalesAmount.AutoEllipsis = true;
            this.m_lblSalesAmount.Location = new System.Drawing.Point(9, 6);
            this.m_lblSalesAmount.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1514);
            this.m_lblSalesAmount.Size = new System.Drawing.Size(80, 13);
            this.m_lblSalesAmount.TabIndex = 0;
            this.m_lblSalesAmount.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10450);

            // m_pnlProbability
            this.m_pnlProbability.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlProbability.Controls.Add(this.m_pbProbability);
            this.m_pnlProbability.Controls.Add(this.m_lblProbability);
            this.m_pnlProbability.Location = new System.Drawing.Point(1, 136);
            this.m_pnlProbability.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlProbability.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1610);
            this.m_pnlProbability.Size = new System.Drawing.Size(498, 25);
            this.m_pnlProbability.TabIndex = 5;

            // m_pbProbability
            this.m_pbProbability.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_pbProbability.Location = new System.Drawing.Point(101, 4);
            this.m_pbProbability.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10480);
            this.m_pbProbability.Properties.AllowFocused = false;
            this.m_pbProbability.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_pbProbability.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.m_pbProbability.Properties.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(223)))), ((int)(((byte)(156)))));
            this.m_pbProbability.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_pbProbability.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_pbProbability.Properties.ProgressPadding = new System.Windows.Forms.Padding(1);
            this.m_pbProbability.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.m_pbProbability.Properties.ReadOnly = true;
            this.m_pbProbability.Properties.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(223)))), ((int)(((byte)(156)))));
            this.m_pbProbability.Size = new System.Drawing.Size(391, 18);
            this.m_pbProbability.TabIndex = 1;

            // m_lblProbability
            this.m_lblProbability.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblProbability.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblProbability.Appearance.Options.UseFont = true;
            this.m_lblProbability.Appearance.Options.UseForeColor = true;
            this.m_lblProbability.AutoEllipsis = true;
            this.m_lblProbability.Location = new System.Drawing.Point(9, 6);
            this.m_lblProbability.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1692);
            this.m_lblProbability.Size = new System.Drawing.Size(80, 13);
            this.m_lblProbability.TabIndex = 0;
            this.m_lblProbability.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(1728);

            // m_pnlField1
            this.m_pnlField1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlField1.Controls.Add(this.m_txtField1);
            this.m_pnlField1.Controls.Add(this.m_lblField1);
            this.m_pnlField1.Location = new System.Drawing.Point(1, 163);
            this.m_pnlField1.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlField1.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2436);
            this.m_pnlField1.Size = new System.Drawing.Size(498, 25);
            this.m_pnlField1.TabIndex = 6;

            // m_txtField1
            this.m_txtField1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtField1.Location = new System.Drawing.Point(101, 4);
            this.m_txtField1.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtField1.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2474);
            this.m_txtField1.Properties.AllowFocused = false;
            this.m_txtField1.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtField1.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtField1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtField1.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtField1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtField1.Properties.ReadOnly = true;
            this.m_txtField1.Size = new System.Drawing.Size(391, 18);
            this.m_txtField1.TabIndex = 1;

            // m_lblField1
            this.m_lblField1.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblField1.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblField1.Appearance.Options.UseFont = true;
            this.m_lblField1.Appearance.Options.UseForeColor = true;
            this.m_lblField1.AutoEllipsis = true;
            this.m_lblField1.Location = new System.Drawing.Point(9, 6);
            this.m_lblField1.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2512);
            this.m_lblField1.Size = new System.Drawing.Size(79, 13);
            this.m_lblField1.TabIndex = 0;
            this.m_lblField1.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2550);

            // m_pnlField2
            this.m_pnlField2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlField2.Controls.Add(this.m_txtField2);
            this.m_pnlField2.Controls.Add(this.m_lblField2);
            this.m_pnlField2.Location = new System.Drawing.Point(1, 190);
            this.m_pnlField2.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlField2.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2580);
            this.m_pnlField2.Size = new System.Drawing.Size(498, 25);
            this.m_pnlField2.TabIndex = 7;

            // m_txtField2
            this.m_txtField2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtField2.Location = new System.Drawing.Point(101, 4);
            this.m_txtField2.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtField2.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2618);
            this.m_txtField2.Properties.AllowFocused = false;
            this.m_txtField2.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtField2.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtField2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtField2.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtField2.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtField2.Properties.ReadOnly = true;
            this.m_txtField2.Size = new System.Drawing.Size(391, 18);
            this.m_txtField2.TabIndex = 1;

            // m_lblField2
            this.m_lblField2.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblField2.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblField2.Appearance.Options.UseFont = true;
            this.m_lblField2.Appearance.Options.UseForeColor = true;
            this.m_lblField2.AutoEllipsis = true;
            this.m_lblField2.Location = new System.Drawing.Point(9, 6);
            this.m_lblField2.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2656);
            this.m_lblField2.Size = new System.Drawing.Size(79, 13);
            this.m_lblField2.TabIndex = 0;
            this.m_lblField2.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2694);

            // m_pnlField3
            this.m_pnlField3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlField3.Controls.Add(this.m_txtField3);
            this.m_pnlField3.Controls.Add(this.m_lblField3);
            this.m_pnlField3.Location = new System.Drawing.Point(1, 217);
            this.m_pnlField3.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlField3.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2724);
            this.m_pnlField3.Size = new System.Drawing.Size(498, 25);
            this.m_pnlField3.TabIndex = 8;

            // m_txtField3
            this.m_txtField3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtField3.Location = new System.Drawing.Point(101, 4);
            this.m_txtField3.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtField3.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2762);
            this.m_txtField3.Properties.AllowFocused = false;
            this.m_txtField3.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtField3.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtField3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtField3.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtField3.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtField3.Properties.ReadOnly = true;
            this.m_txtField3.Size = new System.Drawing.Size(391, 18);
            this.m_txtField3.TabIndex = 1;

            // m_lblField3
            this.m_lblField3.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblField3.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblField3.Appearance.Options.UseFont = true;
            this.m_lblField3.Appearance.Options.UseForeColor = true;
            this.m_lblField3.AutoEllipsis = true;
            this.m_lblField3.Location = new System.Drawing.Point(9, 6);
            this.m_lblField3.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2800);
            this.m_lblField3.Size = new System.Drawing.Size(79, 13);
            this.m_lblField3.TabIndex = 0;
            this.m_lblField3.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2838);

            // m_pnlField4
            this.m_pnlField4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlField4.Controls.Add(this.m_txtField4);
            this.m_pnlField4.Controls.Add(this.m_lblField4);
            this.m_pnlField4.Location = new System.Drawing.Point(1, 244);
            this.m_pnlField4.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlField4.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2868);
            this.m_pnlField4.Size = new System.Drawing.Size(498, 25);
            this.m_pnlField4.TabIndex = 9;

            // m_txtField4
            this.m_txtField4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtField4.Location = new System.Drawing.Point(101, 4);
            this.m_txtField4.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtField4.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2906);
            this.m_txtField4.Properties.AllowFocused = false;
            this.m_txtField4.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtField4.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtField4.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtField4.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtField4.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtField4.Properties.ReadOnly = true;
            this.m_txtField4.Size = new System.Drawing.Size(391, 18);
            this.m_txtField4.TabIndex = 1;

            // m_lblField4
            this.m_lblField4.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblField4.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblField4.Appearance.Options.UseFont = true;
            this.m_lblField4.Appearance.Options.UseForeColor = true;
            this.m_lblField4.AutoEllipsis = true;
            this.m_lblField4.Location = new System.Drawing.Point(9, 6);
            this.m_lblField4.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2944);
            this.m_lblField4.Size = new System.Drawing.Size(79, 13);
            this.m_lblField4.TabIndex = 0;
            this.m_lblField4.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(2982);

            // m_pnlField5
            this.m_pnlField5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlField5.Controls.Add(this.m_txtField5);
            this.m_pnlField5.Controls.Add(this.m_lblField5);
            this.m_pnlField5.Location = new System.Drawing.Point(1, 271);
            this.m_pnlField5.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlField5.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3012);
            this.m_pnlField5.Size = new System.Drawing.Size(498, 25);
            this.m_pnlField5.TabIndex = 10;

            // m_txtField5
            this.m_txtField5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtField5.Location = new System.Drawing.Point(101, 4);
            this.m_txtField5.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtField5.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3050);
            this.m_txtField5.Properties.AllowFocused = false;
            this.m_txtField5.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtField5.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtField5.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtField5.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtField5.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtField5.Properties.ReadOnly = true;
            this.m_txtField5.Size = new System.Drawing.Size(391, 18);
            this.m_txtField5.TabIndex = 1;

            // m_lblField5
            this.m_lblField5.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblField5.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblField5.Appearance.Options.UseFont = true;
            this.m_lblField5.Appearance.Options.UseForeColor = true;
            this.m_lblField5.AutoEllipsis = true;
            this.m_lblField5.Location = new System.Drawing.Point(9, 6);
            this.m_lblField5.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3088);
            this.m_lblField5.Size = new System.Drawing.Size(79, 13);
            this.m_lblField5.TabIndex = 0;
            this.m_lblField5.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3126);

            // m_pnlField6
            this.m_pnlField6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlField6.Controls.Add(this.m_txtField6);
            this.m_pnlField6.Controls.Add(this.m_lblField6);
            this.m_pnlField6.Location = new System.Drawing.Point(1, 298);
            this.m_pnlField6.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlField6.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3156);
            this.m_pnlField6.Size = new System.Drawing.Size(498, 25);
            this.m_pnlField6.TabIndex = 11;

            // m_txtField6
            this.m_txtField6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtField6.Location = new System.Drawing.Point(101, 4);
            this.m_txtField6.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtField6.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3194);
            this.m_txtField6.Properties.AllowFocused = false;
            this.m_txtField6.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtField6.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtField6.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtField6.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtField6.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtField6.Properties.ReadOnly = true;
            this.m_txtField6.Size = new System.Drawing.Size(391, 18);
            this.m_txtField6.TabIndex = 1;

            // m_lblField6
            this.m_lblField6.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblField6.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblField6.Appearance.Options.UseFont = true;
            this.m_lblField6.Appearance.Options.UseForeColor = true;
            this.m_lblField6.AutoEllipsis = true;
            this.m_lblField6.Location = new System.Drawing.Point(9, 6);
            this.m_lblField6.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3232);
            this.m_lblField6.Size = new System.Drawing.Size(79, 13);
            this.m_lblField6.TabIndex = 0;
            this.m_lblField6.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3270);

            // m_pnlField7
            this.m_pnlField7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlField7.Controls.Add(this.m_txtField7);
            this.m_pnlField7.Controls.Add(this.m_lblField7);
            this.m_pnlField7.Location = new System.Drawing.Point(1, 325);
            this.m_pnlField7.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlField7.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3300);
            this.m_pnlField7.Size = new System.Drawing.Size(498, 25);
            this.m_pnlField7.TabIndex = 12;

            // m_txtField7
            this.m_txtField7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtField7.Location = new System.Drawing.Point(101, 4);
            this.m_txtField7.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtField7.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3338);
            this.m_txtField7.Properties.AllowFocused = false;
            this.m_txtField7.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtField7.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtField7.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtField7.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtField7.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtField7.Properties.ReadOnly = true;
            this.m_txtField7.Size = new System.Drawing.Size(391, 18);
            this.m_txtField7.TabIndex = 1;

            // m_lblField7
            this.m_lblField7.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblField7.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblField7.Appearance.Options.UseFont = true;
            this.m_lblField7.Appearance.Options.UseForeColor = true;
            this.m_lblField7.AutoEllipsis = true;
            this.m_lblField7.Location = new System.Drawing.Point(9, 6);
            this.m_lblField7.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3376);
            this.m_lblField7.Size = new System.Drawing.Size(79, 13);
            this.m_lblField7.TabIndex = 0;
            this.m_lblField7.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3414);

            // m_pnlField8
            this.m_pnlField8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlField8.Controls.Add(this.m_txtField8);
            this.m_pnlField8.Controls.Add(this.m_lblField8);
            this.m_pnlField8.Location = new System.Drawing.Point(1, 352);
            this.m_pnlField8.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlField8.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3444);
            this.m_pnlField8.Size = new System.Drawing.Size(498, 25);
            this.m_pnlField8.TabIndex = 13;

            // m_txtField8
            this.m_txtField8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtField8.Location = new System.Drawing.Point(101, 4);
            this.m_txtField8.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtField8.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3482);
            this.m_txtField8.Properties.AllowFocused = false;
            this.m_txtField8.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtField8.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtField8.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtField8.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtField8.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtField8.Properties.ReadOnly = true;
            this.m_txtField8.Size = new System.Drawing.Size(391, 18);
            this.m_txtField8.TabIndex = 1;

            // m_lblField8
            this.m_lblField8.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblField8.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblField8.Appearance.Options.UseFont = true;
            this.m_lblField8.Appearance.Options.UseForeColor = true;
            this.m_lblField8.AutoEllipsis = true;
            this.m_lblField8.Location = new System.Drawing.Point(9, 6);
            this.m_lblField8.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3520);
            this.m_lblField8.Size = new System.Drawing.Size(79, 13);
            this.m_lblField8.TabIndex = 0;
            this.m_lblField8.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3558);

            // m_pnlCreatedBy
            this.m_pnlCreatedBy.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlCreatedBy.Controls.Add(this.m_txtCreatedBy);
            this.m_pnlCreatedBy.Controls.Add(this.m_lblCreatedBy);
            this.m_pnlCreatedBy.Location = new System.Drawing.Point(1, 379);
            this.m_pnlCreatedBy.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlCreatedBy.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10532);
            this.m_pnlCreatedBy.Size = new System.Drawing.Size(498, 25);
            this.m_pnlCreatedBy.TabIndex = 14;

            // m_txtCreatedBy
            this.m_txtCreatedBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtCreatedBy.Location = new System.Drawing.Point(101, 4);
            this.m_txtCreatedBy.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtCreatedBy.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3624);
            this.m_txtCreatedBy.Properties.AllowFocused = false;
            this.m_txtCreatedBy.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtCreatedBy.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtCreatedBy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtCreatedBy.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtCreatedBy.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtCreatedBy.Properties.ReadOnly = true;
            this.m_txtCreatedBy.Size = new System.Drawing.Size(391, 18);
            this.m_txtCreatedBy.TabIndex = 1;

            // m_lblCreatedBy
            this.m_lblCreatedBy.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblCreatedBy.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblCreatedBy.Appearance.Options.UseFont = true;
            this.m_lblCreatedBy.Appearance.Options.UseForeColor = true;
            this.m_lblCreatedBy.AutoEllipsis = true;
            this.m_lblCreatedBy.Location = new System.Drawing.Point(9, 6);
            this.m_lblCreatedBy.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3656);
            this.m_lblCreatedBy.Size = new System.Drawing.Size(65, 13);
            this.m_lblCreatedBy.TabIndex = 0;
            this.m_lblCreatedBy.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10564);

            // m_pnlCreatedOn
            this.m_pnlCreatedOn.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlCreatedOn.Controls.Add(this.m_txtCreatedOn);
            this.m_pnlCreatedOn.Controls.Add(this.m_lblCreatedOn);
            this.m_pnlCreatedOn.Location = new System.Drawing.Point(1, 406);
            this.m_pnlCreatedOn.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlCreatedOn.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3714);
            this.m_pnlCreatedOn.Size = new System.Drawing.Size(498, 25);
            this.m_pnlCreatedOn.TabIndex = 15;

            // m_txtCreatedOn
            this.m_txtCreatedOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_txtCreatedOn.Location = new System.Drawing.Point(101, 4);
            this.m_txtCreatedOn.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtCreatedOn.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3746);
            this.m_txtCreatedOn.Properties.AllowFocused = false;
            this.m_txtCreatedOn.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_txtCreatedOn.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtCreatedOn.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtCreatedOn.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_txtCreatedOn.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_txtCreatedOn.Properties.ReadOnly = true;
            this.m_txtCreatedOn.Size = new System.Drawing.Size(391, 18);
            this.m_txtCreatedOn.TabIndex = 1;

            // m_lblCreatedOn
            this.m_lblCreatedOn.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblCreatedOn.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblCreatedOn.Appearance.Options.UseFont = true;
            this.m_lblCreatedOn.Appearance.Options.UseForeColor = true;
            this.m_lblCreatedOn.AutoEllipsis = true;
            this.m_lblCreatedOn.Location = new System.Drawing.Point(9, 6);
            this.m_lblCreatedOn.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3778);
            this.m_lblCreatedOn.Size = new System.Drawing.Size(66, 13);
            this.m_lblCreatedOn.TabIndex = 0;
            this.m_lblCreatedOn.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(3810);

            // m_pnlBuildInFields
            this.m_pnlBuildInFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_pnlBuildInFields.Controls.Add(this.m_flpBuildInFields);
            this.m_pnlBuildInFields.Location = new System.Drawing.Point(6, 8);
            this.m_pnlBuildInFields.LookAndFeel.SkinName = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9800);
            this.m_pnlBuildInFields.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_pnlBuildInFields.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10590);
            this.m_pnlBuildInFields.Size = new System.Drawing.Size(573, 443);
            this.m_pnlBuildInFields.TabIndex = 0;

            // m_pnlAttachment
            this.m_pnlAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_pnlAttachment.Appearance.BackColor = System.Drawing.Color.White;
            this.m_pnlAttachment.Appearance.Options.UseBackColor = true;
            this.m_pnlAttachment.Controls.Add(this.m_ctrlAttachment);
            this.m_pnlAttachment.Controls.Add(this.m_lblAttachment);
            this.m_pnlAttachment.Location = new System.Drawing.Point(6, 708);
            this.m_pnlAttachment.LookAndFeel.SkinName = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9800);
            this.m_pnlAttachment.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_pnlAttachment.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10630);
            this.m_pnlAttachment.Size = new System.Drawing.Size(573, 139);
            this.m_pnlAttachment.TabIndex = 2;

            // m_ctrlAttachment
            this.m_ctrlAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlAttachment.Location = new System.Drawing.Point(9, 28);
            this.m_ctrlAttachment.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(4464);
            this.m_ctrlAttachment.Size = new System.Drawing.Size(589, 102);
            this.m_ctrlAttachment.TabIndex = 1;

            // m_pnlTracking
            this.m_pnlTracking.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_pnlTracking.Appearance.BackColor = System.Drawing.Color.White;
            this.m_pnlTracking.Appearance.Options.UseBackColor = true;
            this.m_pnlTracking.Controls.Add(this.m_lblTracking);
            this.m_pnlTracking.Controls.Add(this.m_grdTracking);
            this.m_pnlTracking.Location = new System.Drawing.Point(6, 991);
            this.m_pnlTracking.LookAndFeel.SkinName = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9800);
            this.m_pnlTracking.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_pnlTracking.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10664);
            this.m_pnlTracking.Size = new System.Drawing.Size(573, 131);
            this.m_pnlTracking.TabIndex = 3;

            // m_lblTracking
            this.m_lblTracking.Appearance.Font = new System.Drawing.Font(JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(9720), 8.25f, System.Drawing.FontStyle.Bold);
            this.m_lblTracking.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblTracking.Appearance.Options.UseFont = true;
            this.m_lblTracking.Appearance.Options.UseForeColor = true;
            this.m_lblTracking.Location = new System.Drawing.Point(12, 9);
            this.m_lblTracking.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10694);
            this.m_lblTracking.Size = new System.Drawing.Size(52, 13);
            this.m_lblTracking.TabIndex = 0;
            this.m_lblTracking.Text = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10724);

            // m_grdTracking
            this.m_grdTracking.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grdTracking.Location = new System.Drawing.Point(9, 28);
            this.m_grdTracking.MainView = this.m_grvTracking;
            this.m_grdTracking.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10746);
            this.m_grdTracking.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repTrackingProgress,
            this.m_repTrackingText});
            this.m_grdTracking.Size = new System.Drawing.Size(589, 94);
            this.m_grdTracking.TabIndex = 1;
            this.m_grdTracking.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_grvTracking});

            // m_grvTracking
            this.m_grvTracking.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_colTracking1,
            this.m_colTracking2,
            this.m_colTracking3});
            this.m_grvTracking.GridControl = this.m_grdTracking;
            this.m_grvTracking.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10776);
            this.m_grvTracking.OptionsDetail.AllowZoomDetail = false;
            this.m_grvTracking.OptionsDetail.AutoZoomDetail = true;
            this.m_grvTracking.OptionsDetail.EnableMasterViewMode = false;
            this.m_grvTracking.OptionsDetail.ShowDetailTabs = false;
            this.m_grvTracking.OptionsDetail.SmartDetailExpand = false;
            this.m_grvTracking.OptionsFilter.AllowColumnMRUFilterList = false;
            this.m_grvTracking.OptionsFilter.AllowFilterEditor = false;
            this.m_grvTracking.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.m_grvTracking.OptionsFilter.AllowMRUFilterList = false;
            this.m_grvTracking.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.m_grvTracking.OptionsFind.AllowFindPanel = false;
            this.m_grvTracking.OptionsNavigation.AutoFocusNewRow = true;
            this.m_grvTracking.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.m_grvTracking.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.m_grvTracking.OptionsView.ShowGroupPanel = false;
            this.m_grvTracking.OptionsView.ShowIndicator = false;
            this.m_grvTracking.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_colTracking3, DevExpress.Data.ColumnSortOrder.Descending)});

            // m_colTracking1
            this.m_colTracking1.Caption = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(80);
            this.m_colTracking1.ColumnEdit = this.m_repTrackingText;
            this.m_colTracking1.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(7930);
            this.m_colTracking1.OptionsColumn.AllowEdit = false;
            this.m_colTracking1.OptionsColumn.AllowFocus = false;
            this.m_colTracking1.OptionsColumn.FixedWidth = true;
            this.m_colTracking1.OptionsColumn.ReadOnly = true;
            this.m_colTracking1.Visible = true;
            this.m_colTracking1.VisibleIndex = 0;
            this.m_colTracking1.Width = 150;

            // m_repTrackingText
            this.m_repTrackingText.AutoHeight = false;
            this.m_repTrackingText.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10806);
            this.m_repTrackingText.ReadOnly = true;

            // m_colTracking2
            this.m_colTracking2.Caption = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10830);
            this.m_colTracking2.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10842);
            this.m_colTracking2.OptionsColumn.AllowEdit = false;
            this.m_colTracking2.OptionsColumn.AllowFocus = false;
            this.m_colTracking2.OptionsColumn.AllowMove = false;
            this.m_colTracking2.OptionsColumn.ReadOnly = true;
            this.m_colTracking2.Visible = true;
            this.m_colTracking2.VisibleIndex = 1;
            this.m_colTracking2.Width = 277;

            // m_colTracking3
            this.m_colTracking3.Caption = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10864);
            this.m_colTracking3.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10894);
            this.m_colTracking3.OptionsColumn.AllowEdit = false;
            this.m_colTracking3.OptionsColumn.AllowFocus = false;
            this.m_colTracking3.OptionsColumn.AllowMove = false;
            this.m_colTracking3.OptionsColumn.FixedWidth = true;
            this.m_colTracking3.OptionsColumn.ReadOnly = true;
            this.m_colTracking3.Visible = true;
            this.m_colTracking3.VisibleIndex = 2;
            this.m_colTracking3.Width = 130;

            // m_repTrackingProgress
            this.m_repTrackingProgress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.m_repTrackingProgress.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(223)))), ((int)(((byte)(156)))));
            this.m_repTrackingProgress.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.m_repTrackingProgress.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_repTrackingProgress.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(8090);
            this.m_repTrackingProgress.ProgressPadding = new System.Windows.Forms.Padding(1);
            this.m_repTrackingProgress.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.m_repTrackingProgress.ShowTitle = true;
            this.m_repTrackingProgress.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(223)))), ((int)(((byte)(156)))));

            // CtrlOpportunityPreviewer
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.m_pnlTracking);
            this.Controls.Add(this.m_pnlAttachment);
            this.Controls.Add(this.m_pnlBuildInFields);
            this.Controls.Add(this.m_pnlLinksAndAssignedTo);
            this.Controls.Add(this.m_pnlCustomField);
            this.Controls.Add(this.m_pnlComments);
            this.Controls.Add(this.m_pnlLinksItems);
            this.Name = JfvYRNnbQaQH1MGnbR.EIfAfmRGHg8rqwvoqM.y8yRH0pUoL(10928);
            this.Size = new System.Drawing.Size(588, 1140);
            this.Controls.SetChildIndex(this.m_pnlLinksItems, 0);
            this.Controls.SetChildIndex(this.m_pnlComments, 0);
            this.Controls.SetChildIndex(this.m_pnlCustomField, 0);
            this.Controls.SetChildIndex(this.m_pnlLinksAndAssignedTo, 0);
            this.Controls.SetChildIndex(this.m_pnlBuildInFields, 0);
            this.Controls.SetChildIndex(this.m_pnlAttachment, 0);
            this.Controls.SetChildIndex(this.m_pnlTracking, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLinksItems)).EndInit();
            this.m_pnlLinksItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_txtComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlComments)).EndInit();
            this.m_pnlComments.ResumeLayout(false);
            this.m_pnlComments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCustomField)).EndInit();
            this.m_flpLinksAndAssignedTo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlAssignedTo)).EndInit();
            this.m_pnlAssignedTo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLinkedTo)).EndInit();
            this.m_pnlLinkedTo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLinksAndAssignedTo)).EndInit();
            this.m_pnlLinksAndAssignedTo.ResumeLayout(false);
            this.m_pnlLinksAndAssignedTo.PerformLayout();
            this.m_flpBuildInFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlName)).EndInit();
            this.m_pnlName.ResumeLayout(false);
            this.m_pnlName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlType)).EndInit();
            this.m_pnlType.ResumeLayout(false);
            this.m_pnlType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlStage)).EndInit();
            this.m_pnlStage.ResumeLayout(false);
            this.m_pnlStage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtStage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCloseDate)).EndInit();
            this.m_pnlCloseDate.ResumeLayout(false);
            this.m_pnlCloseDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCloseDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlExtra)).EndInit();
            this.m_pnlExtra.ResumeLayout(false);
            this.m_pnlExtra.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtExtra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlSalesAmount)).EndInit();
            this.m_pnlSalesAmount.ResumeLayout(false);
            this.m_pnlSalesAmount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtSalesAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlProbability)).EndInit();
            this.m_pnlProbability.ResumeLayout(false);
            this.m_pnlProbability.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbProbability.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField1)).EndInit();
            this.m_pnlField1.ResumeLayout(false);
            this.m_pnlField1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField2)).EndInit();
            this.m_pnlField2.ResumeLayout(false);
            this.m_pnlField2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField3)).EndInit();
            this.m_pnlField3.ResumeLayout(false);
            this.m_pnlField3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField4)).EndInit();
            this.m_pnlField4.ResumeLayout(false);
            this.m_pnlField4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField5)).EndInit();
            this.m_pnlField5.ResumeLayout(false);
            this.m_pnlField5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField6)).EndInit();
            this.m_pnlField6.ResumeLayout(false);
            this.m_pnlField6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField7)).EndInit();
            this.m_pnlField7.ResumeLayout(false);
            this.m_pnlField7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlField8)).EndInit();
            this.m_pnlField8.ResumeLayout(false);
            this.m_pnlField8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtField8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCreatedBy)).EndInit();
            this.m_pnlCreatedBy.ResumeLayout(false);
            this.m_pnlCreatedBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCreatedBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCreatedOn)).EndInit();
            this.m_pnlCreatedOn.ResumeLayout(false);
            this.m_pnlCreatedOn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCreatedOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlBuildInFields)).EndInit();
            this.m_pnlBuildInFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlAttachment)).EndInit();
            this.m_pnlAttachment.ResumeLayout(false);
            this.m_pnlAttachment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlTracking)).EndInit();
            this.m_pnlTracking.ResumeLayout(false);
            this.m_pnlTracking.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grdTracking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvTracking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repTrackingText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repTrackingProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsExtra1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsExtra2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Designer generated code
    }
}
