namespace PELDEBEX.Client.Panel
{
	partial class CtrlRosterDetails
	{
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		/// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 구성 요소 디자이너에서 생성한 코드

		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.recordUpdatedDateLabel = new DevExpress.XtraEditors.LabelControl();
			this.recordUpdatedDateTxtBox = new DevExpress.XtraEditors.TextEdit();
			this.recordCreatedDateLabel = new DevExpress.XtraEditors.LabelControl();
			this.recordCreatedDateTxtBox = new DevExpress.XtraEditors.TextEdit();
			this.recordCreatedByLabel = new DevExpress.XtraEditors.LabelControl();
			this.recordCreatedByTxtBox = new DevExpress.XtraEditors.TextEdit();
			this.recordUpdatedByLabel = new DevExpress.XtraEditors.LabelControl();
			this.recordUpdatedByTxtBox = new DevExpress.XtraEditors.TextEdit();
			this.roomNumLabel = new DevExpress.XtraEditors.LabelControl();
			this.rosterNumTxtBox = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recordUpdatedDateTxtBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recordCreatedDateTxtBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recordCreatedByTxtBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recordUpdatedByTxtBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rosterNumTxtBox.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl2
			// 
			this.panelControl2.Appearance.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.panelControl2.Appearance.Options.UseBackColor = true;
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Location = new System.Drawing.Point(20, 79);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(496, 1);
			this.panelControl2.TabIndex = 22;
			// 
			// recordUpdatedDateLabel
			// 
			this.recordUpdatedDateLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.recordUpdatedDateLabel.Location = new System.Drawing.Point(35, 179);
			this.recordUpdatedDateLabel.Name = "recordUpdatedDateLabel";
			this.recordUpdatedDateLabel.Size = new System.Drawing.Size(74, 13);
			this.recordUpdatedDateLabel.TabIndex = 21;
			this.recordUpdatedDateLabel.Text = "LBL_UPDATED_DATE";
			// 
			// recordUpdatedDateTxtBox
			// 
			this.recordUpdatedDateTxtBox.Location = new System.Drawing.Point(140, 176);
			this.recordUpdatedDateTxtBox.Name = "recordUpdatedDateTxtBox";
			this.recordUpdatedDateTxtBox.Properties.ReadOnly = true;
			this.recordUpdatedDateTxtBox.Size = new System.Drawing.Size(295, 20);
			this.recordUpdatedDateTxtBox.TabIndex = 20;
			// 
			// recordCreatedDateLabel
			// 
			this.recordCreatedDateLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.recordCreatedDateLabel.Location = new System.Drawing.Point(35, 127);
			this.recordCreatedDateLabel.Name = "recordCreatedDateLabel";
			this.recordCreatedDateLabel.Size = new System.Drawing.Size(74, 13);
			this.recordCreatedDateLabel.TabIndex = 17;
			this.recordCreatedDateLabel.Text = "LBL_CREATED_DATE";
			// 
			// recordCreatedDateTxtBox
			// 
			this.recordCreatedDateTxtBox.Location = new System.Drawing.Point(140, 124);
			this.recordCreatedDateTxtBox.Name = "recordCreatedDateTxtBox";
			this.recordCreatedDateTxtBox.Properties.ReadOnly = true;
			this.recordCreatedDateTxtBox.Size = new System.Drawing.Size(295, 20);
			this.recordCreatedDateTxtBox.TabIndex = 16;
			// 
			// recordCreatedByLabel
			// 
			this.recordCreatedByLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.recordCreatedByLabel.Location = new System.Drawing.Point(35, 101);
			this.recordCreatedByLabel.Name = "recordCreatedByLabel";
			this.recordCreatedByLabel.Size = new System.Drawing.Size(74, 13);
			this.recordCreatedByLabel.TabIndex = 15;
			this.recordCreatedByLabel.Text = "LBL_CREATED_BY";
			// 
			// recordCreatedByTxtBox
			// 
			this.recordCreatedByTxtBox.Location = new System.Drawing.Point(140, 98);
			this.recordCreatedByTxtBox.Name = "recordCreatedByTxtBox";
			this.recordCreatedByTxtBox.Properties.ReadOnly = true;
			this.recordCreatedByTxtBox.Size = new System.Drawing.Size(295, 20);
			this.recordCreatedByTxtBox.TabIndex = 14;
			// 
			// recordUpdatedByLabel
			// 
			this.recordUpdatedByLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.recordUpdatedByLabel.Location = new System.Drawing.Point(35, 153);
			this.recordUpdatedByLabel.Name = "recordUpdatedByLabel";
			this.recordUpdatedByLabel.Size = new System.Drawing.Size(74, 13);
			this.recordUpdatedByLabel.TabIndex = 19;
			this.recordUpdatedByLabel.Text = "LBL_UPDATED_BY";
			// 
			// recordUpdatedByTxtBox
			// 
			this.recordUpdatedByTxtBox.Location = new System.Drawing.Point(140, 150);
			this.recordUpdatedByTxtBox.Name = "recordUpdatedByTxtBox";
			this.recordUpdatedByTxtBox.Properties.ReadOnly = true;
			this.recordUpdatedByTxtBox.Size = new System.Drawing.Size(295, 20);
			this.recordUpdatedByTxtBox.TabIndex = 18;
			// 
			// roomNumLabel
			// 
			this.roomNumLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.roomNumLabel.Location = new System.Drawing.Point(35, 29);
			this.roomNumLabel.Name = "roomNumLabel";
			this.roomNumLabel.Size = new System.Drawing.Size(74, 13);
			this.roomNumLabel.TabIndex = 13;
			this.roomNumLabel.Text = "LBL_WRITTER";
			// 
			// rosterNumTxtBox
			// 
			this.rosterNumTxtBox.Location = new System.Drawing.Point(140, 26);
			this.rosterNumTxtBox.Name = "rosterNumTxtBox";
			this.rosterNumTxtBox.Size = new System.Drawing.Size(295, 20);
			this.rosterNumTxtBox.TabIndex = 12;
			// 
			// CtrlRosterDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.recordUpdatedDateLabel);
			this.Controls.Add(this.recordUpdatedDateTxtBox);
			this.Controls.Add(this.recordUpdatedByLabel);
			this.Controls.Add(this.recordUpdatedByTxtBox);
			this.Controls.Add(this.recordCreatedDateLabel);
			this.Controls.Add(this.recordCreatedDateTxtBox);
			this.Controls.Add(this.recordCreatedByLabel);
			this.Controls.Add(this.recordCreatedByTxtBox);
			this.Controls.Add(this.roomNumLabel);
			this.Controls.Add(this.rosterNumTxtBox);
			this.Name = "CtrlRosterDetails";
			this.Size = new System.Drawing.Size(500, 400);
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recordUpdatedDateTxtBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recordCreatedDateTxtBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recordCreatedByTxtBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recordUpdatedByTxtBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rosterNumTxtBox.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.LabelControl recordUpdatedDateLabel;
		private DevExpress.XtraEditors.TextEdit recordUpdatedDateTxtBox;
		private DevExpress.XtraEditors.LabelControl recordCreatedDateLabel;
		private DevExpress.XtraEditors.TextEdit recordCreatedDateTxtBox;
		private DevExpress.XtraEditors.LabelControl recordCreatedByLabel;
		private DevExpress.XtraEditors.TextEdit recordCreatedByTxtBox;
		private DevExpress.XtraEditors.LabelControl recordUpdatedByLabel;
		private DevExpress.XtraEditors.TextEdit recordUpdatedByTxtBox;
		private DevExpress.XtraEditors.LabelControl roomNumLabel;
		private DevExpress.XtraEditors.TextEdit rosterNumTxtBox;

	}
}
