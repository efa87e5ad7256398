/*
 * Shows either a "set as default" button or a bold "◆ default" label in the same 93×20 spot,
 * depending on IsDefault. Clicking the button raises SetAsDefaultClick, and the owner decides
 * whether to set IsDefault afterwards, since the control never changes it itself. Both captions
 * are localized and refreshed when the language changes.
 */
using System;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Language;
namespace PELDEBEX.Client.Entity
{
	public class CtrlDefault : DevExpress.XtraEditors.XtraUserControl
	{
		#region Member Variables

		private bool _isDefault;

		/// <summary>
		/// 是否預設
		/// </summary>
		/// <value>
		/// true | false
		/// </value>
		public bool IsDefault
		{
			get { return _isDefault; }
			set
			{
				_isDefault = value;
				// Layout is suspended while both visibilities change, and it is resumed in finally
				// even if a setter throws.
				SuspendLayout();
				try
				{
					if (value)
					{
						SetButton.Visible = false;
						DefaultLabelControl.Visible = true;
					}
					else
					{
						SetButton.Visible = true;
						DefaultLabelControl.Visible = false;
					}
                }
				finally
				{
					ResumeLayout();
				}
			}
		}
		#endregion

		#region Member Properties

		#endregion

		#region Event Handlers

		public event EventHandler SetAsDefaultClick;

		#endregion

		#region Constructors

		public CtrlDefault()
		{
			InitializeComponent();
			SetLanguageText();
			LanguageService.LanguageChanged += LanguageService_LanguageChanged;
			// Starting as non-default shows the button and hides the label, since the designer
			// leaves both visible and overlapping.
			IsDefault = false;
			SetButton.Click += SetButton_Click;
		}

		private void SetButton_Click(object sender, EventArgs e)
		{
			// Subscribers receive null rather than EventArgs.Empty as the event data.
			SetAsDefaultClick?.Invoke(this, null);
		}

		#endregion

		#region Event Handler

		private void LanguageService_LanguageChanged(object sender, string languageCode)
		{
			if (InvokeRequired)
			{
				this.BeginInvoke(new Action(SetLanguageText));
				return;
			}
			SetLanguageText();
		}

		private void SetLanguageText()
		{
			this.SetButton.Text = LanguageService.GetString(ACL2009.Util.AppConstants.MENUITEM_ENTITYTYPE_SETDEFAULT);
			this.DefaultLabelControl.Text = "◆ " + LanguageService.GetString(ACL2009.Util.AppConstants.APP_DEFAULT);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				LanguageService.LanguageChanged -= LanguageService_LanguageChanged;

				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.SimpleButton SetButton;
		private DevExpress.XtraEditors.LabelControl DefaultLabelControl;

		private void InitializeComponent()
		{
			this.SetButton = new DevExpress.XtraEditors.SimpleButton();
			this.DefaultLabelControl = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
			// 
			// SetButton
			// 
			this.SetButton.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.SetButton.Appearance.Options.UseBackColor = true;
			this.SetButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.SetButton.Location = new System.Drawing.Point(0, 0);
			this.SetButton.Margin = new System.Windows.Forms.Padding(0);
			this.SetButton.Name = "SetButton";
			this.SetButton.Size = new System.Drawing.Size(93, 20);
			this.SetButton.TabIndex = 0;
			this.SetButton.Text = "SetButton";
			// 
			// DefaultLabelControl
			// 
			this.DefaultLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.DefaultLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.DefaultLabelControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.DefaultLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.DefaultLabelControl.Location = new System.Drawing.Point(0, 0);
			this.DefaultLabelControl.Margin = new System.Windows.Forms.Padding(0);
			this.DefaultLabelControl.Name = "DefaultLabelControl";
			this.DefaultLabelControl.Size = new System.Drawing.Size(93, 20);
			this.DefaultLabelControl.TabIndex = 1;
			this.DefaultLabelControl.Text = "DefaultLabelControl";
			// 
			// CtrlDefault
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.DefaultLabelControl);
			this.Controls.Add(this.SetButton);
			this.Name = "CtrlDefault";
			this.Size = new System.Drawing.Size(93, 20);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
