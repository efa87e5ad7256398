namespace PELDEBEX.Client.Panel
{
	partial class CtrlProgress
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
			this.components = new System.ComponentModel.Container();
			this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
			this.progressMessagePanel = new DevExpress.XtraWaitForm.ProgressPanel();
			this.closeButton = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// progressBarControl
			// 
			this.progressBarControl.Location = new System.Drawing.Point(60, 27);
			this.progressBarControl.Name = "progressBarControl";
			this.progressBarControl.Size = new System.Drawing.Size(246, 18);
			this.progressBarControl.TabIndex = 1;
			// 
			// progressMessagePanel
			// 
			this.progressMessagePanel.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.progressMessagePanel.Appearance.Options.UseBackColor = true;
			this.progressMessagePanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
			this.progressMessagePanel.AppearanceCaption.Options.UseFont = true;
			this.progressMessagePanel.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.progressMessagePanel.AppearanceDescription.Options.UseFont = true;
			this.progressMessagePanel.Location = new System.Drawing.Point(60, 51);
			this.progressMessagePanel.Name = "progressMessagePanel";
			this.progressMessagePanel.Size = new System.Drawing.Size(246, 50);
			this.progressMessagePanel.TabIndex = 2;
			this.progressMessagePanel.Text = "LBL_MESSAGE";
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(255, 94);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "LBL_CLOSE";
            this.closeButton.Click += new System.EventHandler(this.OnCloseButtonClicked);
			// 
			// CtrlProgress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.progressMessagePanel);
			this.Controls.Add(this.progressBarControl);
			this.Name = "CtrlProgress";
			this.Size = new System.Drawing.Size(360, 120);
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
		private DevExpress.XtraWaitForm.ProgressPanel progressMessagePanel;
		private DevExpress.XtraEditors.SimpleButton closeButton;
	}
}
