/*
 * Shows a view model's SMS tags as DevExpress check boxes in a scrolling panel and writes each
 * check change back to that view model. Bind stores the view model in the binding source and
 * rebuilds the boxes. Each box's handler reads the view model back out of the binding source, so
 * it updates whichever view model was bound last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel;

public class CtrlSMSTag : CtrlBase, IBindable<CtrlSMSTagViewModel>
{
	private IContainer components;

	private FlowLayoutPanel flp;

	protected BindingSource m_bdsViewModel;

	public CtrlSMSTag()
	{
		InitializeComponent();
		InitializeController();
		InitializeResource();
		InitializeBinding();
	}

	private void InitializeController()
	{
		SuspendLayout();
		ChangeUILanguage();
		ResumeLayout();
		PerformLayout();
	}

	private void InitializeResource()
	{
	}

	private void InitializeBinding()
	{
	}

	public void Bind(CtrlSMSTagViewModel viewModel)
	{
		BindViewModel(viewModel);
	}

	public void Parse()
	{
	}

	private void BindViewModel(CtrlSMSTagViewModel e)
	{
		m_bdsViewModel.DataSource = e;
		PresentSmsTags(e);
	}

	/// <summary>
	/// Does nothing when the binding source holds no CtrlSMSTagViewModel, for example before the
	/// first Bind.
	/// </summary>
	private void flp_CheckedTag(string tagValue, bool isChecked)
	{
		(m_bdsViewModel.DataSource as CtrlSMSTagViewModel)?.SetTagCheckState(tagValue, isChecked);
	}

	private void PresentSmsTags(CtrlSMSTagViewModel vm)
	{
		// The old controls are copied out before Clear so they can still be disposed once the
		// panel no longer holds them.
		Control[] oldControls = new Control[flp.Controls.Count];
		flp.Controls.CopyTo(oldControls, 0);
		flp.Controls.Clear();
		foreach (Control oldControl in oldControls)
		{
			oldControl.Dispose();
		}
		IList<BulkSMSTagInfo> tagInfos = vm.TagInfos;
		int top = 0;
		// A null TagInfos list makes this loop throw, and an empty one leaves the panel empty.
		foreach (BulkSMSTagInfo tagInfo in tagInfos)
		{
			DevExpress.XtraEditors.CheckEdit checkEdit = new DevExpress.XtraEditors.CheckEdit();
			checkEdit.Properties.Caption = tagInfo.TagName;
			checkEdit.Width = flp.Width;
			checkEdit.Height = 21;
			// top advances by 21 for each tag, so the third tag gets y = 42.
			checkEdit.Location = new Point(0, top);
			top += 21;
			// Checked is set before the handler is attached, so loading the initial state does not
			// call SetTagCheckState.
			checkEdit.Checked = tagInfo.IsSelected;
			checkEdit.CheckedChanged += delegate(object? sender, EventArgs args)
			{
				flp_CheckedTag(tagInfo.TagValue, checkEdit.Checked);
			};
			flp.Controls.Add(checkEdit);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	private void InitializeComponent()
	{
		this.flp = new System.Windows.Forms.FlowLayoutPanel();
		this.m_bdsViewModel = new System.Windows.Forms.BindingSource();
		((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
		this.SuspendLayout();
		// 
		// flp
		// 
		this.flp.AutoScroll = true;
		this.flp.Dock = System.Windows.Forms.DockStyle.Fill;
		this.flp.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
		this.flp.Location = new System.Drawing.Point(0, 0);
		this.flp.Name = "flp";
		this.flp.Size = new System.Drawing.Size(150, 150);
		this.flp.TabIndex = 0;
		// 
		// CtrlSmsTag
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.flp);
		this.Name = "CtrlSMSTag";
		((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
		this.ResumeLayout(false);

	}

	#endregion
}
