/*
 * Edits a list of postal addresses as a column of CtrlAddress rows in a one-column table, with the
 * add button always kept in the table's last row. The Data setter grows or shrinks the rows to
 * match the incoming list and then pushes each item into its row. The add button and each row's
 * delete and set-default events change the rows directly. After a change, the heights of all table
 * rows are summed and reported through DesiredHeightChanged so a host can resize this control.
 * Deleting and assigning Data mark the first address as default when no address is.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
namespace PELDEBEX.Client.Entity;
public class CtrlAddresses : UIElement<IList<PostAddress>>
{
	private readonly List<CtrlAddress> addressControls;

	private readonly float emptyHeight;

	private IContainer components;

	private TableLayoutPanel tplMain;

	private LabelControl lblAddresses;

	private SimpleButton btnAddSingleAddress;

	private LabelControl lblSeparator;

	public event DesiredHeightChangedDelegate DesiredHeightChanged;

	public CtrlAddresses()
	{
		InitializeComponent();
		// The add button's row is sized to the button plus its 6-pixel top margin, e.g. a 20-pixel
		// button gives 26. SetEnabled restores this value.
		TableLayoutPanelCellPosition cellPosition = tplMain.GetCellPosition(btnAddSingleAddress);
		emptyHeight = btnAddSingleAddress.Height + 6;
		tplMain.RowStyles[cellPosition.Row].Height = emptyHeight;
		SetLanguage();
		addressControls = new List<CtrlAddress>();
		btnAddSingleAddress.Click += AddAddress;
		// Paired with the unsubscription in Dispose so the language service stops holding this
		// control.
		LanguageService.LanguageChanged += SetLanguageHandler;
	}

	private void AddAddress(object sender, EventArgs e)
	{
		// The row is created and listed before the data is built, so Count is already 1 for the
		// first address, which is then made the default.
		CtrlAddress ctrlAddress = AddControl();
		string label = ctrlAddress.AutoType();
		PostAddress data = new PostAddress
		{
			Label = label,
			IsDefault = (addressControls.Count == 1),
			Country = Global.Global.DefaultCountry
		};
		ctrlAddress.Data = data;
		SetDesiredHeight();
	}

	/// <summary>
	/// Creates a row control and places it just above the add button. With the initial three rows
	/// (label, separator, button), row is 2: a style is inserted at 2, the button moves to the new
	/// last row 3, and the control takes row 2.
	/// </summary>
	private CtrlAddress AddControl()
	{
		CtrlAddress ctrlAddress = new CtrlAddress();
		ctrlAddress.Height = ctrlAddress.GetHeight();
		ctrlAddress.Margin = new Padding(0);
		// The row receives this control's own list of rows.
		ctrlAddress.List = addressControls;
		addressControls.Add(ctrlAddress);
		ctrlAddress.SetAsDefaultClick += SetAsDefaultClick;
		ctrlAddress.DeleteClicked += DeleteAddress;
		int row = tplMain.RowStyles.Count - 1;
		tplMain.RowStyles.Insert(row, new RowStyle(SizeType.Absolute, (float)ctrlAddress.Height + 1f));
		tplMain.SetCellPosition(btnAddSingleAddress, new TableLayoutPanelCellPosition(0, tplMain.RowStyles.Count - 1));
		tplMain.Controls.Add(ctrlAddress, 0, row);
		return ctrlAddress;
	}

	/// <summary>
	/// Compares by reference, so only the row that raised the event stays default. Each row's data
	/// is read, changed and assigned back.
	/// </summary>
	private void SetAsDefaultClick(object sender, EventArgs e)
	{
		foreach (CtrlAddress addressControl in addressControls)
		{
			PostAddress data = addressControl.Data;
			data.IsDefault = (addressControl == sender);
			addressControl.Data = data;
		}
	}

	private void DeleteAddress(object sender, EventArgs e)
	{
		RemoveAddressControl((CtrlAddress)sender);
		// With no rows left there is nothing to mark default.
		if (addressControls.Count > 0)
		{
			bool hasDefault = false;
			foreach (CtrlAddress addressControl in addressControls)
			{
				if (addressControl.Data.IsDefault)
				{
					hasDefault = true;
					break;
				}
			}
			if (!hasDefault)
			{
				PostAddress data = addressControls[0].Data;
				data.IsDefault = true;
				addressControls[0].Data = data;
			}
		}
		SetDesiredHeight();
	}

	private void RemoveAddressControl(CtrlAddress control)
	{
		// The row index is read before removal, while the control is still in the table.
		TableLayoutPanelCellPosition cellPosition = tplMain.GetCellPosition(control);
		tplMain.Controls.Remove(control);
		addressControls.Remove(control);
		control.SetAsDefaultClick -= SetAsDefaultClick;
		control.DeleteClicked -= DeleteAddress;
		// Shifts every control below the removed one up a row before dropping the row style, so
		// the button stays in the last row.
		for (int i = cellPosition.Row + 1; i < tplMain.RowStyles.Count; i++)
		{
			Control controlFromPosition = tplMain.GetControlFromPosition(0, i);
			tplMain.SetCellPosition(controlFromPosition, new TableLayoutPanelCellPosition(0, i - 1));
		}
		tplMain.RowStyles.RemoveAt(cellPosition.Row);
		control.Dispose();
	}

	private void SetDesiredHeight()
	{
		// Includes the label, separator and button rows. With no addresses and a 20-pixel button:
		// 20 + 9 + 26 = 55.
		float height = 0f;
		foreach (RowStyle rowStyle in tplMain.RowStyles)
		{
			height += rowStyle.Height;
		}
		if (this.DesiredHeightChanged != null)
		{
			this.DesiredHeightChanged(this, (int)Math.Ceiling(height));
		}
	}

	public override IList<PostAddress> Data
	{
		get
		{
			// A new list is built on each read, so changes to it do not reach the rows until it is
			// assigned back.
			List<PostAddress> list = new List<PostAddress>();
			foreach (CtrlAddress addressControl in addressControls)
			{
				list.Add(addressControl.Data);
			}
			return list;
		}
		set
		{
			if (value.Count != addressControls.Count)
			{
				if (value.Count > addressControls.Count)
				{
					// Extra rows are added without data; their data is filled in by the loop
					// below.
					for (int i = addressControls.Count; i < value.Count; i++)
					{
						AddControl();
					}
				}
				else if (value.Count < addressControls.Count)
				{
					// Surplus rows are removed from the end, so the remaining rows keep their
					// positions.
					for (int j = addressControls.Count - 1; j >= value.Count; j--)
					{
						RemoveAddressControl(addressControls[j]);
					}
				}
			}
			// Reports the height before the data is assigned, since only the row count affects it.
			SetDesiredHeight();
			bool hasDefault = false;
			for (int k = 0; k < value.Count; k++)
			{
				addressControls[k].Data = value[k];
				if (value[k].IsDefault)
				{
					hasDefault = true;
				}
			}
			if (addressControls.Count > 0 && !hasDefault)
			{
				PostAddress data = addressControls[0].Data;
				data.IsDefault = true;
				addressControls[0].Data = data;
			}
		}
	}

	public override void SetEnabled(bool isEnabled)
	{
		btnAddSingleAddress.Visible = isEnabled;
		TableLayoutPanelCellPosition cellPosition = tplMain.GetCellPosition(btnAddSingleAddress);
		// Hiding the button collapses its row to zero, so the reported height shrinks by
		// emptyHeight.
		if (isEnabled)
		{
			tplMain.RowStyles[cellPosition.Row].Height = emptyHeight;
		}
		else
		{
			tplMain.RowStyles[cellPosition.Row].Height = 0f;
		}
		SetDesiredHeight();
	}

	private void SetLanguageHandler(object sender, string language)
	{
		// The event may be raised off the UI thread; BeginInvoke queues the update onto this
		// control's thread.
		if (InvokeRequired)
		{
			BeginInvoke(new Action(SetLanguage));
		}
		else
		{
			SetLanguage();
		}
	}

	private void SetLanguage()
	{
		btnAddSingleAddress.Text = LanguageService.GetString(Language_en.NewAddress);
		lblAddresses.Text = LanguageService.GetString(Language_en.Addresses);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			LanguageService.LanguageChanged -= SetLanguageHandler;
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Rows are label (0), separator (1) and add button (2); AddControl and RemoveAddressControl
	/// rely on the button being in the last row.
	/// </summary>
	private void InitializeComponent()
	{
		tplMain = new TableLayoutPanel();
		btnAddSingleAddress = new SimpleButton();
		lblSeparator = new LabelControl();
		lblAddresses = new LabelControl();
		tplMain.SuspendLayout();
		SuspendLayout();
		tplMain.ColumnCount = 1;
		tplMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tplMain.Controls.Add(btnAddSingleAddress, 0, 2);
		tplMain.Controls.Add(lblSeparator, 0, 1);
		tplMain.Controls.Add(lblAddresses, 0, 0);
		tplMain.Dock = DockStyle.Fill;
		tplMain.Location = new Point(0, 0);
		tplMain.Margin = new Padding(0);
		tplMain.Name = "tplMain";
		tplMain.RowCount = 3;
		tplMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		tplMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 9f));
		tplMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
		tplMain.Size = new Size(754, 63);
		tplMain.TabIndex = 0;
		btnAddSingleAddress.Appearance.BackColor = Color.Transparent;
		btnAddSingleAddress.Appearance.Options.UseBackColor = true;
		btnAddSingleAddress.ButtonStyle = BorderStyles.HotFlat;
		btnAddSingleAddress.Image = Properties.Resources.add;
		btnAddSingleAddress.Location = new Point(3, 35);
		btnAddSingleAddress.Margin = new Padding(3, 6, 3, 3);
		btnAddSingleAddress.Name = "btnAddSingleAddress";
		btnAddSingleAddress.Size = new Size(67, 20);
		btnAddSingleAddress.TabIndex = 2;
		btnAddSingleAddress.Text = "New";
		lblSeparator.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		lblSeparator.AutoSizeMode = LabelAutoSizeMode.None;
		lblSeparator.BorderStyle = BorderStyles.Simple;
		lblSeparator.Location = new Point(3, 23);
		lblSeparator.Name = "lblSeparator";
		lblSeparator.Size = new Size(748, 1);
		lblSeparator.TabIndex = 1;
		lblAddresses.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
		lblAddresses.Location = new Point(3, 3);
		lblAddresses.Name = "lblAddresses";
		lblAddresses.Size = new Size(59, 13);
		lblAddresses.TabIndex = 0;
		lblAddresses.Text = "Addresses";
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(tplMain);
		Margin = new Padding(0);
		Name = "CtrlAddresses";
		Size = new Size(754, 63);
		tplMain.ResumeLayout(false);
		tplMain.PerformLayout();
		ResumeLayout(false);
	}
}
