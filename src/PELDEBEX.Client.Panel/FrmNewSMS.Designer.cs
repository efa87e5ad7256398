namespace PELDEBEX.Client.Panel {
    partial class FrmNewSMS {

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.PictureBox m_imgHeader;
        protected DevExpress.XtraEditors.LabelControl m_lblTitle;
        protected DevExpress.XtraEditors.CheckEdit m_chkTopMost;
        private System.Windows.Forms.GroupBox m_grpSeparator;
        private DevExpress.XtraEditors.SimpleButton m_btn_Cancel;
        private DevExpress.XtraEditors.SimpleButton m_btn_Ok;
        protected System.Windows.Forms.BindingSource m_bdsViewModel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl m_panelSMSFrom;
        private DevExpress.XtraEditors.PanelControl m_panelSMSToFromEmpty;
        private CtrlSMSToFromEmpty m_ctrlSMSToFromEmpty;
        private DevExpress.XtraEditors.PanelControl m_panelSMSToFromEntityItem;
        private CtrlSMSToFromEntityItem m_ctrlSMSToFromEntityItem;
        private DevExpress.XtraEditors.PanelControl m_panelWorkspace;
        private DevExpress.XtraEditors.MemoEdit m_memoSMSBody;
        private DevExpress.XtraEditors.PanelControl m_panelSMSTemplate;
        private CtrlSMSTemplate m_ctrlSMSTemplate;
        private DevExpress.XtraEditors.PanelControl m_panelSMSToFromBulkSMS;
        private CtrlSMSToFromBulkSMS m_ctrlSMSToFromBulkSMS;
        private CtrlSMSFrom m_ctrlSMSFrom;
        private DevExpress.XtraEditors.PanelControl m_panelSMSTo;
        private CtrlSMSTo m_ctrlSMSTo;
        protected DevExpress.XtraEditors.LabelControl m_lblWarnMessageParts;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.m_imgHeader = new System.Windows.Forms.PictureBox();
            this.m_lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.m_chkTopMost = new DevExpress.XtraEditors.CheckEdit();
            this.m_grpSeparator = new System.Windows.Forms.GroupBox();
            this.m_btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_btn_Ok = new DevExpress.XtraEditors.SimpleButton();
            this.m_bdsViewModel = new System.Windows.Forms.BindingSource(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_panelSMSTo = new DevExpress.XtraEditors.PanelControl();
            this.m_panelSMSFrom = new DevExpress.XtraEditors.PanelControl();
            this.m_panelSMSToFromEmpty = new DevExpress.XtraEditors.PanelControl();
            this.m_panelSMSToFromEntityItem = new DevExpress.XtraEditors.PanelControl();
            this.m_panelSMSToFromBulkSMS = new DevExpress.XtraEditors.PanelControl();
            this.m_panelSMSTemplate = new DevExpress.XtraEditors.PanelControl();
            this.m_panelWorkspace = new DevExpress.XtraEditors.PanelControl();
            this.m_memoSMSBody = new DevExpress.XtraEditors.MemoEdit();
            this.m_ctrlSMSTo = new CtrlSMSTo();
            this.m_ctrlSMSFrom = new CtrlSMSFrom();
            this.m_ctrlSMSToFromEmpty = new CtrlSMSToFromEmpty();
            this.m_ctrlSMSToFromEntityItem = new CtrlSMSToFromEntityItem();
            this.m_ctrlSMSToFromBulkSMS = new CtrlSMSToFromBulkSMS();
            this.m_ctrlSMSTemplate = new CtrlSMSTemplate();
            this.m_lblWarnMessageParts = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSMSTo)).BeginInit();
            this.m_panelSMSTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSMSFrom)).BeginInit();
            this.m_panelSMSFrom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSMSToFromEmpty)).BeginInit();
            this.m_panelSMSToFromEmpty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSMSToFromEntityItem)).BeginInit();
            this.m_panelSMSToFromEntityItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSMSToFromBulkSMS)).BeginInit();
            this.m_panelSMSToFromBulkSMS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSMSTemplate)).BeginInit();
            this.m_panelSMSTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelWorkspace)).BeginInit();
            this.m_panelWorkspace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_memoSMSBody.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_imgHeader
            // 
            this.m_imgHeader.Location = new System.Drawing.Point(15, 11);
            this.m_imgHeader.Name = "m_imgHeader";
            this.m_imgHeader.Size = new System.Drawing.Size(32, 32);
            this.m_imgHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_imgHeader.TabIndex = 54;
            this.m_imgHeader.TabStop = false;
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblTitle.Location = new System.Drawing.Point(63, 19);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(489, 13);
            this.m_lblTitle.TabIndex = 5;
            this.m_lblTitle.Text = "Create a new SMS";
            // 
            // m_chkTopMost
            // 
            this.m_chkTopMost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chkTopMost.EditValue = true;
            this.m_chkTopMost.Location = new System.Drawing.Point(592, 12);
            this.m_chkTopMost.Name = "m_chkTopMost";
            this.m_chkTopMost.Properties.AutoWidth = true;
            this.m_chkTopMost.Properties.Caption = "Always on top";
            this.m_chkTopMost.Size = new System.Drawing.Size(91, 20);
            this.m_chkTopMost.TabIndex = 4;
            // 
            // m_grpSeparator
            // 
            this.m_grpSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grpSeparator.Location = new System.Drawing.Point(12, 54);
            this.m_grpSeparator.Name = "m_grpSeparator";
            this.m_grpSeparator.Size = new System.Drawing.Size(673, 4);
            this.m_grpSeparator.TabIndex = 6;
            this.m_grpSeparator.TabStop = false;
            // 
            // m_btn_Cancel
            // 
            this.m_btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btn_Cancel.Location = new System.Drawing.Point(607, 482);
            this.m_btn_Cancel.Name = "m_btn_Cancel";
            this.m_btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.m_btn_Cancel.TabIndex = 2;
            this.m_btn_Cancel.Text = "Cancel";
            // 
            // m_btn_Ok
            // 
            this.m_btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_Ok.Location = new System.Drawing.Point(526, 482);
            this.m_btn_Ok.Name = "m_btn_Ok";
            this.m_btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.m_btn_Ok.TabIndex = 1;
            this.m_btn_Ok.Text = "OK";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.m_panelSMSTo);
            this.flowLayoutPanel1.Controls.Add(this.m_panelSMSFrom);
            this.flowLayoutPanel1.Controls.Add(this.m_panelSMSToFromEmpty);
            this.flowLayoutPanel1.Controls.Add(this.m_panelSMSToFromEntityItem);
            this.flowLayoutPanel1.Controls.Add(this.m_panelSMSToFromBulkSMS);
            this.flowLayoutPanel1.Controls.Add(this.m_panelSMSTemplate);
            this.flowLayoutPanel1.Controls.Add(this.m_panelWorkspace);
            this.flowLayoutPanel1.Controls.Add(this.m_lblWarnMessageParts);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 75);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(670, 401);
            this.flowLayoutPanel1.TabIndex = 55;
            // 
            // m_panelSMSTo
            // 
            this.m_panelSMSTo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_panelSMSTo.Controls.Add(this.m_ctrlSMSTo);
            this.m_panelSMSTo.Location = new System.Drawing.Point(3, 3);
            this.m_panelSMSTo.Name = "m_panelSMSTo";
            this.m_panelSMSTo.Size = new System.Drawing.Size(666, 30);
            this.m_panelSMSTo.TabIndex = 1;
            // 
            // m_panelSMSFrom
            // 
            this.m_panelSMSFrom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_panelSMSFrom.Controls.Add(this.m_ctrlSMSFrom);
            this.m_panelSMSFrom.Location = new System.Drawing.Point(3, 39);
            this.m_panelSMSFrom.Name = "m_panelSMSFrom";
            this.m_panelSMSFrom.Size = new System.Drawing.Size(666, 28);
            this.m_panelSMSFrom.TabIndex = 0;
            // 
            // m_panelSMSToFromEmpty
            // 
            this.m_panelSMSToFromEmpty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_panelSMSToFromEmpty.Controls.Add(this.m_ctrlSMSToFromEmpty);
            this.m_panelSMSToFromEmpty.Location = new System.Drawing.Point(3, 73);
            this.m_panelSMSToFromEmpty.Name = "m_panelSMSToFromEmpty";
            this.m_panelSMSToFromEmpty.Size = new System.Drawing.Size(666, 27);
            this.m_panelSMSToFromEmpty.TabIndex = 1;
            // 
            // m_panelSMSToFromEntityItem
            // 
            this.m_panelSMSToFromEntityItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_panelSMSToFromEntityItem.Controls.Add(this.m_ctrlSMSToFromEntityItem);
            this.m_panelSMSToFromEntityItem.Location = new System.Drawing.Point(3, 106);
            this.m_panelSMSToFromEntityItem.Name = "m_panelSMSToFromEntityItem";
            this.m_panelSMSToFromEntityItem.Size = new System.Drawing.Size(667, 27);
            this.m_panelSMSToFromEntityItem.TabIndex = 2;
            // 
            // m_panelSMSToFromBulkSMS
            // 
            this.m_panelSMSToFromBulkSMS.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_panelSMSToFromBulkSMS.Controls.Add(this.m_ctrlSMSToFromBulkSMS);
            this.m_panelSMSToFromBulkSMS.Location = new System.Drawing.Point(3, 139);
            this.m_panelSMSToFromBulkSMS.Name = "m_panelSMSToFromBulkSMS";
            this.m_panelSMSToFromBulkSMS.Size = new System.Drawing.Size(666, 27);
            this.m_panelSMSToFromBulkSMS.TabIndex = 4;
            // 
            // m_panelSMSTemplate
            // 
            this.m_panelSMSTemplate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_panelSMSTemplate.Controls.Add(this.m_ctrlSMSTemplate);
            this.m_panelSMSTemplate.Location = new System.Drawing.Point(3, 172);
            this.m_panelSMSTemplate.Name = "m_panelSMSTemplate";
            this.m_panelSMSTemplate.Size = new System.Drawing.Size(666, 30);
            this.m_panelSMSTemplate.TabIndex = 1;
            // 
            // m_panelWorkspace
            // 
            this.m_panelWorkspace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_panelWorkspace.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_panelWorkspace.Controls.Add(this.m_memoSMSBody);
            this.m_panelWorkspace.Location = new System.Drawing.Point(3, 208);
            this.m_panelWorkspace.Name = "m_panelWorkspace";
            this.m_panelWorkspace.Size = new System.Drawing.Size(667, 169);
            this.m_panelWorkspace.TabIndex = 3;
            // 
            // m_memoSMSBody
            // 
            this.m_memoSMSBody.AllowDrop = true;
            this.m_memoSMSBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_memoSMSBody.Location = new System.Drawing.Point(0, 0);
            this.m_memoSMSBody.Name = "m_memoSMSBody";
            this.m_memoSMSBody.Size = new System.Drawing.Size(667, 169);
            this.m_memoSMSBody.TabIndex = 0;
            // 
            // m_ctrlSMSTo
            // 
            this.m_ctrlSMSTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlSMSTo.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlSMSTo.Name = "m_ctrlSMSTo";
            this.m_ctrlSMSTo.Size = new System.Drawing.Size(666, 30);
            this.m_ctrlSMSTo.TabIndex = 0;
            // 
            // m_ctrlSMSFrom
            // 
            this.m_ctrlSMSFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlSMSFrom.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlSMSFrom.Name = "m_ctrlSMSFrom";
            this.m_ctrlSMSFrom.Size = new System.Drawing.Size(666, 28);
            this.m_ctrlSMSFrom.TabIndex = 0;
            // 
            // m_ctrlSMSToFromEmpty
            // 
            this.m_ctrlSMSToFromEmpty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlSMSToFromEmpty.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlSMSToFromEmpty.Name = "m_ctrlSMSToFromEmpty";
            this.m_ctrlSMSToFromEmpty.Size = new System.Drawing.Size(666, 27);
            this.m_ctrlSMSToFromEmpty.TabIndex = 0;
            // 
            // m_ctrlSMSToFromEntityItem
            // 
            this.m_ctrlSMSToFromEntityItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlSMSToFromEntityItem.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlSMSToFromEntityItem.Name = "m_ctrlSMSToFromEntityItem";
            this.m_ctrlSMSToFromEntityItem.Size = new System.Drawing.Size(667, 27);
            this.m_ctrlSMSToFromEntityItem.TabIndex = 0;
            // 
            // m_ctrlSMSToFromBulkSMS
            // 
            this.m_ctrlSMSToFromBulkSMS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlSMSToFromBulkSMS.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlSMSToFromBulkSMS.Name = "m_ctrlSMSToFromBulkSMS";
            this.m_ctrlSMSToFromBulkSMS.Size = new System.Drawing.Size(666, 27);
            this.m_ctrlSMSToFromBulkSMS.TabIndex = 0;
            // 
            // m_ctrlSMSTemplate
            // 
            this.m_ctrlSMSTemplate.Location = new System.Drawing.Point(0, 3);
            this.m_ctrlSMSTemplate.Name = "m_ctrlSMSTemplate";
            this.m_ctrlSMSTemplate.Size = new System.Drawing.Size(666, 27);
            this.m_ctrlSMSTemplate.TabIndex = 0;
            // 
            // m_lblWarnMessageParts
            // 
            this.m_lblWarnMessageParts.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_lblWarnMessageParts.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblWarnMessageParts.Appearance.ForeColor = System.Drawing.Color.Red;
            this.m_lblWarnMessageParts.Appearance.Options.UseBackColor = true;
            this.m_lblWarnMessageParts.Appearance.Options.UseFont = true;
            this.m_lblWarnMessageParts.Appearance.Options.UseForeColor = true;
            this.m_lblWarnMessageParts.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblWarnMessageParts.Location = new System.Drawing.Point(3, 383);
            this.m_lblWarnMessageParts.Name = "m_lblWarnMessageParts";
            this.m_lblWarnMessageParts.Size = new System.Drawing.Size(666, 18);
            this.m_lblWarnMessageParts.TabIndex = 9;
            this.m_lblWarnMessageParts.Text = "Warning";
            // 
            // FrmNewSMS
            // 
            this.AcceptButton = this.m_btn_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btn_Cancel;
            this.ClientSize = new System.Drawing.Size(695, 517);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.m_btn_Cancel);
            this.Controls.Add(this.m_btn_Ok);
            this.Controls.Add(this.m_grpSeparator);
            this.Controls.Add(this.m_chkTopMost);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_imgHeader);
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "FrmNewSMS";
            this.Text = "New SMS";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.m_imgHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSMSTo)).EndInit();
            this.m_panelSMSTo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSMSFrom)).EndInit();
            this.m_panelSMSFrom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSMSToFromEmpty)).EndInit();
            this.m_panelSMSToFromEmpty.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSMSToFromEntityItem)).EndInit();
            this.m_panelSMSToFromEntityItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSMSToFromBulkSMS)).EndInit();
            this.m_panelSMSToFromBulkSMS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSMSTemplate)).EndInit();
            this.m_panelSMSTemplate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_panelWorkspace)).EndInit();
            this.m_panelWorkspace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_memoSMSBody.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
