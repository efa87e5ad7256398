/*
 * A dialog that collects a product's name, description and unit price, saves it through the
 * server's InvoiceProductDB and closes with DialogResult.OK; Cancel closes with
 * DialogResult.Cancel. The constructor builds the controls, sets the icon, applies localized
 * texts, wires button and language events, then starts InvoiceProduct as an empty object. After
 * OK, InvoiceProduct holds the object Save returned. The LanguageChanged handler is added at
 * construction, removed in Dispose, and always relabels on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	/// <summary>
	/// form to add an invoice product
	/// </summary>
	public class FrmAddProduct : DevExpress.XtraEditors.XtraForm
	{
		private IContainer components;
		private DevExpress.XtraEditors.SimpleButton m_btnOk;
		private DevExpress.XtraEditors.SimpleButton m_btnCancel;
		private DevExpress.XtraEditors.LabelControl m_lblName;
		private DevExpress.XtraEditors.TextEdit m_txtName;
		private DevExpress.XtraEditors.TextEdit m_txtDescription;
		private DevExpress.XtraEditors.LabelControl m_lblDescription;
		private DevExpress.XtraEditors.TextEdit m_txtUnitPrice;
		private DevExpress.XtraEditors.LabelControl m_lblUnitPrice;
		/// <summary>
		/// Empty product from the constructor until OK replaces it with the saved result, unless
		/// set through the property.
		/// </summary>
		private InvoiceProduct m_invoiceProduct;
		
		///<summary>
		///get and set invoice product
		/// </summary>
		public InvoiceProduct InvoiceProduct
		{
			get { return m_invoiceProduct; }
			set { m_invoiceProduct = value; }
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public FrmAddProduct()
		{
			InitializeComponent();
			InitializeImage();
			InitializeLanguage();
			InitializeEvent();
			m_invoiceProduct = new InvoiceProduct();	
		}
		
		/// <summary>
		/// init image
		/// </summary>
		private void InitializeImage()
		{
			//set icon
			this.Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Invoice]);
		}
		
		/// <summary>
		/// init event
		/// </summary>
		private void InitializeEvent()
		{
			m_btnCancel.Click += FrmAddProduct_Cancel_Click;
			m_btnOk.Click += FrmAddProduct_Ok_Click;
			// LanguageChanged is static on LanguageService, so this handler is detached again in
			// Dispose.
			LanguageService.LanguageChanged += LanguageService_LanguageChanged;
		}

		/// <summary>
		/// button ok clicked evnet
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event arguments</param>
		private void FrmAddProduct_Ok_Click(object sender, EventArgs e)
		{
			// Only the name is checked; a whitespace-only name such as "  " counts as empty and
			// keeps the dialog open.
			if(string.IsNullOrWhiteSpace(m_txtName.Text))
			{
				//information message
				string strInformation = LanguageService.GetString(
					PanelKeys.KEY_ERROR_MESSAGE_NOT_ENTER, LanguageService.GetString(PanelKeys.KEY_LABEL_InvoiceProduct));
				
				//title
				string strTitle = LanguageService.GetString(PanelKeys.KEY_TITLE_INFORMATION);

				PELDEBEXMessageBox.Show(strInformation, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The designer starts the unit price EditValue at decimal zero under a numeric mask,
			// which the cast to decimal here depends on.
			m_invoiceProduct = new InvoiceProduct
			{
				Name = m_txtName.Text,
				Description = m_txtDescription.Text,
				UnitPrice = (decimal)m_txtUnitPrice.EditValue
			};

			// The object returned by Save replaces the local one, so callers read the server's
			// copy; an exception from Save leaves the dialog open.
			m_invoiceProduct = ServerProvider.Server.InvoiceProductDB.Save(m_invoiceProduct);
			// Setting DialogResult lets a ShowDialog caller tell a saved product from a cancel.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// button cancel clicked event
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event arguments</param>
		private void FrmAddProduct_Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// language changed event
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event arguments</param>
		private void LanguageService_LanguageChanged(object sender, string e)
		{
			if(InvokeRequired)
			{
				// The event may be raised off the UI thread; BeginInvoke queues the relabel there
				// without waiting for it.
				this.BeginInvoke((Action)InitializeLanguage);
				return;
			}

			InitializeLanguage();
		}

		/// <summary>
		/// init language
		/// </summary>
		private void InitializeLanguage()
		{
			m_btnOk.Text = LanguageService.GetString(PanelKeys.KEY_BUTTON_OK);
			m_btnCancel.Text = LanguageService.GetString(PanelKeys.KEY_BUTTON_CANCEL);
			// Field labels come from InvoiceItemFieldsConfig instead of LanguageService, each
			// suffixed with an asterisk.
			m_lblName.Text = Config.InvoiceItemFieldsConfig.InstanceOf().Title + "*";
			m_lblDescription.Text = Config.InvoiceItemFieldsConfig.InstanceOf().Description + "*";
			m_lblUnitPrice.Text = Config.InvoiceItemFieldsConfig.InstanceOf().UnitPrice + "*";
			// The title key is formatted with the localized product label as its argument, as in
			// the warning message.
			this.Text = LanguageService.GetString(PanelKeys.KEY_TITLE_ADD, LanguageService.GetString(PanelKeys.KEY_LABEL_InvoiceProduct));
		}
		
		/// <summary>
		/// dispose
		/// </summary>
		/// <param name="disposing">disposing</param>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				// Removing the static subscription stops the service from keeping a reference to
				// this disposed form and calling into it.
				LanguageService.LanguageChanged -= LanguageService_LanguageChanged;

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.m_lblName = new DevExpress.XtraEditors.LabelControl();
			this.m_txtName = new DevExpress.XtraEditors.TextEdit();
			this.m_txtDescription = new DevExpress.XtraEditors.TextEdit();
			this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
			this.m_txtUnitPrice = new DevExpress.XtraEditors.TextEdit();
			this.m_lblUnitPrice = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_txtUnitPrice.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// m_btnOk
			// 
			this.m_btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnOk.Location = new System.Drawing.Point(89, 103);
			this.m_btnOk.Name = "m_btnOk";
			this.m_btnOk.Size = new System.Drawing.Size(75, 23);
			this.m_btnOk.TabIndex = 9;
			this.m_btnOk.Text = "OK";
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnCancel.Location = new System.Drawing.Point(170, 103);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 8;
			this.m_btnCancel.Text = "Cancel";
			// 
			// m_lblName
			// 
			this.m_lblName.Location = new System.Drawing.Point(17, 17);
			this.m_lblName.Name = "m_lblName";
			this.m_lblName.Size = new System.Drawing.Size(27, 13);
			this.m_lblName.TabIndex = 10;
			this.m_lblName.Text = "Name";
			// 
			// m_txtName
			// 
			this.m_txtName.Location = new System.Drawing.Point(86, 14);
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.Size = new System.Drawing.Size(159, 20);
			this.m_txtName.TabIndex = 11;
			// 
			// m_txtDescription
			// 
			this.m_txtDescription.Location = new System.Drawing.Point(86, 40);
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.Size = new System.Drawing.Size(159, 20);
			this.m_txtDescription.TabIndex = 13;
			// 
			// m_lblDescription
			// 
			this.m_lblDescription.Location = new System.Drawing.Point(17, 43);
			this.m_lblDescription.Name = "m_lblDescription";
			this.m_lblDescription.Size = new System.Drawing.Size(53, 13);
			this.m_lblDescription.TabIndex = 12;
			this.m_lblDescription.Text = "Description";
			// 
			// m_txtUnitPrice
			// 
			this.m_txtUnitPrice.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.m_txtUnitPrice.Location = new System.Drawing.Point(86, 66);
			this.m_txtUnitPrice.Name = "m_txtUnitPrice";
			this.m_txtUnitPrice.Properties.Mask.EditMask = "f";
			this.m_txtUnitPrice.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.m_txtUnitPrice.Size = new System.Drawing.Size(159, 20);
			this.m_txtUnitPrice.TabIndex = 15;
			// 
			// m_lblUnitPrice
			// 
			this.m_lblUnitPrice.Location = new System.Drawing.Point(17, 69);
			this.m_lblUnitPrice.Name = "m_lblUnitPrice";
			this.m_lblUnitPrice.Size = new System.Drawing.Size(23, 13);
			this.m_lblUnitPrice.TabIndex = 14;
			this.m_lblUnitPrice.Text = "Price";
			// 
			// FrmAddProduct
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(257, 138);
			this.Controls.Add(this.m_txtUnitPrice);
			this.Controls.Add(this.m_lblUnitPrice);
			this.Controls.Add(this.m_txtDescription);
			this.Controls.Add(this.m_lblDescription);
			this.Controls.Add(this.m_txtName);
			this.Controls.Add(this.m_lblName);
			this.Controls.Add(this.m_btnOk);
			this.Controls.Add(this.m_btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FrmAddProduct";
			this.Text = "FrmAddProduct";
			((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_txtUnitPrice.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
