/*
 * Shows one SMS recipient entity as a type icon and its name, both filled in when a view model is
 * bound. The control has no language handler and no editable fields.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Icon;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel;

public class CtrlSMSTo : CtrlBase, IBindable<CtrlSMSToFromEntityItemViewModel>
{
	private IContainer components;

	protected BindingSource m_bdsViewModel;

	private PanelControl panelControl1;

	private Label lblName;

	private PictureEdit picEntityType;

	public CtrlSMSTo()
	{
		InitializeComponent();
		InitializeController();
		InitializeBinding();
	}

	private void InitializeController()
	{
		SuspendLayout();
		picEntityType.Properties.AllowFocused = false;
		ChangeUILanguage();
		ResumeLayout();
		PerformLayout();
	}

	private void InitializeBinding()
	{
		// Setting the type first gives the binding source the view model's schema before any
		// instance is bound.
		m_bdsViewModel.DataSource = typeof(CtrlSMSToFromEntityItemViewModel);
	}

	public void Bind(CtrlSMSToFromEntityItemViewModel viewModel)
	{
		BindViewModel(viewModel);
	}

	public void Parse()
	{
	}

	private void BindViewModel(CtrlSMSToFromEntityItemViewModel e)
	{
		m_bdsViewModel.DataSource = e;
		// The icon index comes from the entity type and selects an image from the shared control
		// icon list. A null EntityItem makes this line throw.
		int typeIconIndex = Common.GetTypeIconIndex(e.EntityItem.EntityType);
		picEntityType.Image = ControlIconList.ImageList.Images[typeIconIndex];
		lblName.Text = e.EntityItem.Name;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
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
		this.components = new System.ComponentModel.Container();
		this.m_bdsViewModel = new System.Windows.Forms.BindingSource(this.components);
		this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
		this.lblName = new System.Windows.Forms.Label();
		this.picEntityType = new DevExpress.XtraEditors.PictureEdit();
		((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
		this.panelControl1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.picEntityType.Properties)).BeginInit();
		this.SuspendLayout();
		// 
		// panelControl1
		// 
		this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.panelControl1.Controls.Add(this.lblName);
		this.panelControl1.Controls.Add(this.picEntityType);
		this.panelControl1.Location = new System.Drawing.Point(0, 1);
		this.panelControl1.Name = "panelControl1";
		this.panelControl1.Size = new System.Drawing.Size(200, 25);
		this.panelControl1.TabIndex = 0;
		// 
		// lblName
		// 
		this.lblName.AutoSize = true;
		this.lblName.Location = new System.Drawing.Point(30, 8);
		this.lblName.Name = "lblName";
		this.lblName.Size = new System.Drawing.Size(35, 13);
		this.lblName.TabIndex = 1;
		this.lblName.Text = "label1";
		// 
		// picEntityType
		// 
		this.picEntityType.Cursor = System.Windows.Forms.Cursors.Default;
		this.picEntityType.Location = new System.Drawing.Point(2, 3);
		this.picEntityType.Name = "picEntityType";
		this.picEntityType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
		this.picEntityType.Properties.Appearance.Options.UseBackColor = true;
		this.picEntityType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.picEntityType.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
		this.picEntityType.Size = new System.Drawing.Size(20, 20);
		this.picEntityType.TabIndex = 0;
		// 
		// CtrlSMSToFromEntityItem
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.panelControl1);
		this.Name = "CtrlSMSToFromEntityItem";
		this.Size = new System.Drawing.Size(592, 28);
		((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
		this.panelControl1.ResumeLayout(false);
		this.panelControl1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.picEntityType.Properties)).EndInit();
		this.ResumeLayout(false);

	}

	#endregion
}
