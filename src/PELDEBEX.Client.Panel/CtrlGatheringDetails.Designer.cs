namespace PELDEBEX.Client.Panel
{
    partial class CtrlGatheringDetails
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblID = new DevExpress.XtraEditors.LabelControl();
            this.txtID = new DevExpress.XtraEditors.TextEdit();
            this.dateGatheringTime = new DevExpress.XtraEditors.DateEdit();
            this.txtDescription = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.lblLastModifyTime = new DevExpress.XtraEditors.LabelControl();
            this.txtLastModifyTime = new DevExpress.XtraEditors.TextEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.lblLastModifyMemberID = new DevExpress.XtraEditors.LabelControl();
            this.txtLastModifyMemberID = new DevExpress.XtraEditors.TextEdit();
            this.lblLocation = new DevExpress.XtraEditors.LabelControl();
            this.lblCreateTime = new DevExpress.XtraEditors.LabelControl();
            this.txtLocation = new DevExpress.XtraEditors.TextEdit();
            this.txtCreateTime = new DevExpress.XtraEditors.TextEdit();
            this.lblGatheringTime = new DevExpress.XtraEditors.LabelControl();
            this.lblInitiationMemberID = new DevExpress.XtraEditors.LabelControl();
            this.txtInitiationMemberID = new DevExpress.XtraEditors.TextEdit();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.txtTitle = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateGatheringTime.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateGatheringTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastModifyTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastModifyMemberID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCreateTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitiationMemberID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblID
            // 
            this.lblID.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblID.Location = new System.Drawing.Point(27, 20);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(74, 13);
            this.lblID.TabIndex = 51;
            this.lblID.Text = "ID";
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(132, 17);
            this.txtID.Name = "txtID";
            this.txtID.Properties.ReadOnly = true;
            this.txtID.Size = new System.Drawing.Size(295, 20);
            this.txtID.TabIndex = 50;
            // 
            // dateGatheringTime
            // 
            this.dateGatheringTime.EditValue = null;
            this.dateGatheringTime.Location = new System.Drawing.Point(132, 69);
            this.dateGatheringTime.Name = "dateGatheringTime";
            this.dateGatheringTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateGatheringTime.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateGatheringTime.Size = new System.Drawing.Size(295, 20);
            this.dateGatheringTime.TabIndex = 49;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(132, 121);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(295, 86);
            this.txtDescription.TabIndex = 48;
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl2.Appearance.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Location = new System.Drawing.Point(12, 222);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(470, 1);
            this.panelControl2.TabIndex = 43;
            // 
            // lblLastModifyTime
            // 
            this.lblLastModifyTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblLastModifyTime.Location = new System.Drawing.Point(27, 322);
            this.lblLastModifyTime.Name = "lblLastModifyTime";
            this.lblLastModifyTime.Size = new System.Drawing.Size(74, 13);
            this.lblLastModifyTime.TabIndex = 42;
            this.lblLastModifyTime.Text = "Last Modify Time";
            // 
            // txtLastModifyTime
            // 
            this.txtLastModifyTime.Location = new System.Drawing.Point(132, 319);
            this.txtLastModifyTime.Name = "txtLastModifyTime";
            this.txtLastModifyTime.Properties.ReadOnly = true;
            this.txtLastModifyTime.Size = new System.Drawing.Size(295, 20);
            this.txtLastModifyTime.TabIndex = 41;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDescription.Location = new System.Drawing.Point(27, 124);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(74, 13);
            this.lblDescription.TabIndex = 47;
            this.lblDescription.Text = "Description";
            // 
            // lblLastModifyMemberID
            // 
            this.lblLastModifyMemberID.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblLastModifyMemberID.Location = new System.Drawing.Point(27, 296);
            this.lblLastModifyMemberID.Name = "lblLastModifyMemberID";
            this.lblLastModifyMemberID.Size = new System.Drawing.Size(74, 13);
            this.lblLastModifyMemberID.TabIndex = 40;
            this.lblLastModifyMemberID.Text = "Last Modify Member ID";
            // 
            // txtLastModifyMemberID
            // 
            this.txtLastModifyMemberID.Location = new System.Drawing.Point(132, 293);
            this.txtLastModifyMemberID.Name = "txtLastModifyMemberID";
            this.txtLastModifyMemberID.Properties.ReadOnly = true;
            this.txtLastModifyMemberID.Size = new System.Drawing.Size(295, 20);
            this.txtLastModifyMemberID.TabIndex = 39;
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblLocation.Location = new System.Drawing.Point(27, 98);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(74, 13);
            this.lblLocation.TabIndex = 46;
            this.lblLocation.Text = "Location";
            // 
            // lblCreateTime
            // 
            this.lblCreateTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCreateTime.Location = new System.Drawing.Point(27, 270);
            this.lblCreateTime.Name = "lblCreateTime";
            this.lblCreateTime.Size = new System.Drawing.Size(74, 13);
            this.lblCreateTime.TabIndex = 38;
            this.lblCreateTime.Text = "Create Time";
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(132, 95);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(295, 20);
            this.txtLocation.TabIndex = 45;
            // 
            // txtCreateTime
            // 
            this.txtCreateTime.Location = new System.Drawing.Point(132, 267);
            this.txtCreateTime.Name = "txtCreateTime";
            this.txtCreateTime.Properties.ReadOnly = true;
            this.txtCreateTime.Size = new System.Drawing.Size(295, 20);
            this.txtCreateTime.TabIndex = 37;
            // 
            // lblGatheringTime
            // 
            this.lblGatheringTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblGatheringTime.Location = new System.Drawing.Point(27, 72);
            this.lblGatheringTime.Name = "lblGatheringTime";
            this.lblGatheringTime.Size = new System.Drawing.Size(74, 13);
            this.lblGatheringTime.TabIndex = 44;
            this.lblGatheringTime.Text = "Gathering Time";
            // 
            // lblInitiationMemberID
            // 
            this.lblInitiationMemberID.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblInitiationMemberID.Location = new System.Drawing.Point(27, 244);
            this.lblInitiationMemberID.Name = "lblInitiationMemberID";
            this.lblInitiationMemberID.Size = new System.Drawing.Size(74, 13);
            this.lblInitiationMemberID.TabIndex = 36;
            this.lblInitiationMemberID.Text = "Initiation Member ID";
            // 
            // txtInitiationMemberID
            // 
            this.txtInitiationMemberID.Location = new System.Drawing.Point(132, 241);
            this.txtInitiationMemberID.Name = "txtInitiationMemberID";
            this.txtInitiationMemberID.Properties.ReadOnly = true;
            this.txtInitiationMemberID.Size = new System.Drawing.Size(295, 20);
            this.txtInitiationMemberID.TabIndex = 35;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTitle.Location = new System.Drawing.Point(27, 46);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(74, 13);
            this.lblTitle.TabIndex = 34;
            this.lblTitle.Text = "Title";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(132, 43);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(295, 20);
            this.txtTitle.TabIndex = 33;
            // 
            // CtrlGatheringDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.dateGatheringTime);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.lblLastModifyTime);
            this.Controls.Add(this.txtLastModifyTime);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblLastModifyMemberID);
            this.Controls.Add(this.txtLastModifyMemberID);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.lblCreateTime);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.txtCreateTime);
            this.Controls.Add(this.lblGatheringTime);
            this.Controls.Add(this.lblInitiationMemberID);
            this.Controls.Add(this.txtInitiationMemberID);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtTitle);
            this.Name = "CtrlGatheringDetails";
            this.Size = new System.Drawing.Size(502, 407);
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateGatheringTime.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateGatheringTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastModifyTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastModifyMemberID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCreateTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitiationMemberID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblID;
        private DevExpress.XtraEditors.TextEdit txtID;
        private DevExpress.XtraEditors.DateEdit dateGatheringTime;
        private DevExpress.XtraEditors.MemoEdit txtDescription;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl lblLastModifyTime;
        private DevExpress.XtraEditors.TextEdit txtLastModifyTime;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.LabelControl lblLastModifyMemberID;
        private DevExpress.XtraEditors.TextEdit txtLastModifyMemberID;
        private DevExpress.XtraEditors.LabelControl lblLocation;
        private DevExpress.XtraEditors.LabelControl lblCreateTime;
        private DevExpress.XtraEditors.TextEdit txtLocation;
        private DevExpress.XtraEditors.TextEdit txtCreateTime;
        private DevExpress.XtraEditors.LabelControl lblGatheringTime;
        private DevExpress.XtraEditors.LabelControl lblInitiationMemberID;
        private DevExpress.XtraEditors.TextEdit txtInitiationMemberID;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.TextEdit txtTitle;
    }
}
