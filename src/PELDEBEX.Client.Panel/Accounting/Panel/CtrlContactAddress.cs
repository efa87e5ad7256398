/*
 * A DevExpress user control that shows an invoice's contact name, company, billing address and
 * shipping address in text boxes. SetInvoice copies an InvoiceBase into the boxes, and
 * GetContactAddress writes the boxes back into one. Any text change raises Modified, so a host can
 * track unsaved edits. Label captions come from LanguageService at construction and are refreshed
 * whenever the language changes. The language subscription is removed again in Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Accounting.Panel;

public class CtrlContactAddress : XtraUserControl
{
	private System.ComponentModel.IContainer components;

	private GroupControl groupControl3;

	private LabelControl lblPrefix;

	private TextEdit txtPrefix;

	private LabelControl lblFirstName;

	private TextEdit txtFirstName;

	private LabelControl lblCompany;

	private TextEdit txtCompany;

	private TextEdit txtLastName;

	private LabelControl lblLastName;

	private LabelControl lblMiddleName;

	private TextEdit txtMiddleName;

	private GroupControl groupControl2;

	private TextEdit txtBillStreet2;

	private TextEdit txtBillStreet3;

	private LabelControl lblCity1;

	private LabelControl lblZip1;

	private TextEdit txtBillStreet1;

	private LabelControl lblStreet11;

	private LabelControl lblStreet21;

	private LabelControl lblStreet31;

	private LabelControl lblStreet41;

	private TextEdit txtBillCountry;

	private TextEdit txtBillStreet4;

	private LabelControl lblCountry1;

	private LabelControl lblState1;

	private TextEdit txtBillZip;

	private TextEdit txtBillRegion;

	private LabelControl lblStreet32;

	private LabelControl lblStreet42;

	private GroupControl groupControl1;

	private TextEdit txtShipStree1;

	private LabelControl lblStreet12;

	private LabelControl lblStreet22;

	private TextEdit txtShipCountry;

	private TextEdit txtShipStreet2;

	private TextEdit txtShipStreet3;

	private TextEdit txtShipZip;

	private TextEdit txtShipRegion;

	private TextEdit txtShipStreet4;

	private LabelControl lblCity2;

	private TextEdit txtShipCity;

	private LabelControl lblState2;

	private TextEdit txtBillCity;

	private LabelControl lblZip2;

	private LabelControl lblCountry2;

	/// <summary>
	/// Raised with a null EventArgs from any of the 21 text boxes, so handlers must not use e.
	/// Because SetInvoice assigns Text, loading an invoice can also raise it.
	/// </summary>
	public event EventHandler Modified;

	public CtrlContactAddress()
	{
		// Must run first: InitUI and RegisterEvents dereference the controls created here, and
		// calling them earlier would throw NullReferenceException.
		InitializeComponent();
		InitUI();
		RegisterEvents();
	}

	private void RegisterEvents()
	{
		txtPrefix.TextChanged += txt_TextChanged;
		txtFirstName.TextChanged += txt_TextChanged;
		txtMiddleName.TextChanged += txt_TextChanged;
		txtLastName.TextChanged += txt_TextChanged;
		txtCompany.TextChanged += txt_TextChanged;
		txtBillStreet1.TextChanged += txt_TextChanged;
		txtBillStreet2.TextChanged += txt_TextChanged;
		txtBillStreet3.TextChanged += txt_TextChanged;
		txtBillStreet4.TextChanged += txt_TextChanged;
		txtBillCity.TextChanged += txt_TextChanged;
		txtBillRegion.TextChanged += txt_TextChanged;
		txtBillZip.TextChanged += txt_TextChanged;
		txtBillCountry.TextChanged += txt_TextChanged;
		txtShipStree1.TextChanged += txt_TextChanged;
		txtShipStreet2.TextChanged += txt_TextChanged;
		txtShipStreet3.TextChanged += txt_TextChanged;
		txtShipStreet4.TextChanged += txt_TextChanged;
		txtShipCity.TextChanged += txt_TextChanged;
		txtShipRegion.TextChanged += txt_TextChanged;
		txtShipZip.TextChanged += txt_TextChanged;
		txtShipCountry.TextChanged += txt_TextChanged;
		// LanguageChanged is accessed through the type, so the event holds a reference to this
		// control until Dispose unsubscribes it.
		LanguageService.LanguageChanged += new LanguageChangedDlg(LanguageService_LanguageChanged);
	}

	private void txt_TextChanged(object sender, EventArgs e)
	{
		this.Modified?.Invoke(this, null);
	}

	/// <summary>
	/// invoiceBase must be non-null. A missing BillingAddress or ShippingAddress yields null
	/// through ?., which clears that group's boxes instead of throwing.
	/// </summary>
	public void SetInvoice(ServerCluster.Module.InvoiceBase invoiceBase)
	{
		txtPrefix.Text = invoiceBase.Prefix;
		txtFirstName.Text = invoiceBase.FirstName;
		txtMiddleName.Text = invoiceBase.MiddleName;
		txtLastName.Text = invoiceBase.LastName;
		txtCompany.Text = invoiceBase.CompanyName;
		txtBillStreet1.Text = invoiceBase.BillingAddress?.Street1;
		txtBillStreet2.Text = invoiceBase.BillingAddress?.Street2;
		txtBillStreet3.Text = invoiceBase.BillingAddress?.Street3;
		txtBillStreet4.Text = invoiceBase.BillingAddress?.Street4;
		txtBillCity.Text = invoiceBase.BillingAddress?.City;
		txtBillRegion.Text = invoiceBase.BillingAddress?.Region;
		txtBillZip.Text = invoiceBase.BillingAddress?.Zip;
		txtBillCountry.Text = invoiceBase.BillingAddress?.Country;
		txtShipStree1.Text = invoiceBase.ShippingAddress?.Street1;
		txtShipStreet2.Text = invoiceBase.ShippingAddress?.Street2;
		txtShipStreet3.Text = invoiceBase.ShippingAddress?.Street3;
		txtShipStreet4.Text = invoiceBase.ShippingAddress?.Street4;
		txtShipCity.Text = invoiceBase.ShippingAddress?.City;
		txtShipRegion.Text = invoiceBase.ShippingAddress?.Region;
		txtShipZip.Text = invoiceBase.ShippingAddress?.Zip;
		txtShipCountry.Text = invoiceBase.ShippingAddress?.Country;
	}

	/// <summary>
	/// Fills and returns the same object it was given, not a copy. Unlike SetInvoice it has no null
	/// checks, so BillingAddress and ShippingAddress must already exist or a NullReferenceException
	/// is thrown.
	/// </summary>
	public ServerCluster.Module.InvoiceBase GetContactAddress(ServerCluster.Module.InvoiceBase invoiceBase)
	{
		invoiceBase.Prefix = txtPrefix.Text;
		invoiceBase.FirstName = txtFirstName.Text;
		invoiceBase.MiddleName = txtMiddleName.Text;
		invoiceBase.LastName = txtLastName.Text;
		invoiceBase.CompanyName = txtCompany.Text;
		invoiceBase.BillingAddress.Street1 = txtBillStreet1.Text;
		invoiceBase.BillingAddress.Street2 = txtBillStreet2.Text;
		invoiceBase.BillingAddress.Street3 = txtBillStreet3.Text;
		invoiceBase.BillingAddress.Street4 = txtBillStreet4.Text;
		invoiceBase.BillingAddress.City = txtBillCity.Text;
		invoiceBase.BillingAddress.Region = txtBillRegion.Text;
		invoiceBase.BillingAddress.Zip = txtBillZip.Text;
		invoiceBase.BillingAddress.Country = txtBillCountry.Text;
		invoiceBase.ShippingAddress.Street1 = txtShipStree1.Text;
		invoiceBase.ShippingAddress.Street2 = txtShipStreet2.Text;
		invoiceBase.ShippingAddress.Street3 = txtShipStreet3.Text;
		invoiceBase.ShippingAddress.Street4 = txtShipStreet4.Text;
		invoiceBase.ShippingAddress.City = txtShipCity.Text;
		invoiceBase.ShippingAddress.Region = txtShipRegion.Text;
		invoiceBase.ShippingAddress.Zip = txtShipZip.Text;
		invoiceBase.ShippingAddress.Country = txtShipCountry.Text;
		return invoiceBase;
	}

	private void LanguageService_LanguageChanged(object sender, string lang)
	{
		// The language event may be raised off the UI thread. BeginInvoke queues InitUI to the
		// control's thread without blocking the caller.
		if (InvokeRequired)
		{
			BeginInvoke(new Action(InitUI));
		}
		else
		{
			InitUI();
		}
	}

	private void InitUI()
	{
		// Only the prefix caption gets a colon appended; the other resource strings are used as
		// returned. These captions replace the designer defaults, and all eight street labels
		// receive the same NAME_STREET text. The three group captions are not changed here.
		lblPrefix.Text = LanguageService.GetString("NAME_ID") + ":";
		lblFirstName.Text = LanguageService.GetString("NAME_FIRST_NAME");
		lblMiddleName.Text = LanguageService.GetString("NAME_MIDDLE_NAME");
		lblLastName.Text = LanguageService.GetString("NAME_LAST_NAME");
		lblCompany.Text = LanguageService.GetString("NAME_COMPANY");
		lblStreet11.Text = LanguageService.GetString("NAME_STREET");
		lblStreet21.Text = LanguageService.GetString("NAME_STREET");
		lblStreet31.Text = LanguageService.GetString("NAME_STREET");
		lblStreet41.Text = LanguageService.GetString("NAME_STREET");
		lblCity1.Text = LanguageService.GetString("NAME_CITY");
		lblState1.Text = LanguageService.GetString("NAME_PROVINCE");
		lblZip1.Text = LanguageService.GetString("NAME_ZIP");
		lblCountry1.Text = LanguageService.GetString("NAME_COUNTRY");
		lblStreet12.Text = LanguageService.GetString("NAME_STREET");
		lblStreet22.Text = LanguageService.GetString("NAME_STREET");
		lblStreet32.Text = LanguageService.GetString("NAME_STREET");
		lblStreet42.Text = LanguageService.GetString("NAME_STREET");
		lblCity2.Text = LanguageService.GetString("NAME_CITY");
		lblState2.Text = LanguageService.GetString("NAME_PROVINCE");
		lblZip2.Text = LanguageService.GetString("NAME_ZIP");
		lblCountry2.Text = LanguageService.GetString("NAME_COUNTRY");
	}

	/// <summary>
	/// Removes the language handler before disposing, so the event stops invoking a disposed
	/// control.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// A new delegate instance removes the earlier subscription because delegate equality
			// compares target and method.
			LanguageService.LanguageChanged -= new LanguageChangedDlg(LanguageService_LanguageChanged);
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the fixed layout. Three group boxes (contact, billing, shipping) are stacked at y =
	/// 12, 129 and 281 and anchored left and right so they stretch with the control. Each BeginInit
	/// and SuspendLayout is matched by an EndInit and ResumeLayout at the end. Text-box TabIndex
	/// values 0 to 20 set the tab order: contact fields first, then billing streets 1 to 4, city,
	/// region, zip and country, then the same sequence for shipping.
	/// </summary>
	private void InitializeComponent()
	{
		groupControl3 = new GroupControl();
		lblPrefix = new LabelControl();
		txtPrefix = new TextEdit();
		lblFirstName = new LabelControl();
		txtFirstName = new TextEdit();
		lblLastName = new LabelControl();
		txtCompany = new TextEdit();
		txtLastName = new TextEdit();
		lblCompany = new LabelControl();
		lblMiddleName = new LabelControl();
		txtMiddleName = new TextEdit();
		groupControl2 = new GroupControl();
		txtBillStreet3 = new TextEdit();
		txtBillStreet4 = new TextEdit();
		lblStreet31 = new LabelControl();
		lblStreet41 = new LabelControl();
		txtBillStreet1 = new TextEdit();
		lblStreet11 = new LabelControl();
		lblStreet21 = new LabelControl();
		txtBillCountry = new TextEdit();
		txtBillStreet2 = new TextEdit();
		lblCountry1 = new LabelControl();
		lblCity1 = new LabelControl();
		txtBillZip = new TextEdit();
		txtBillCity = new TextEdit();
		lblZip1 = new LabelControl();
		lblState1 = new LabelControl();
		txtBillRegion = new TextEdit();
		groupControl1 = new GroupControl();
		lblStreet42 = new LabelControl();
		txtShipStreet4 = new TextEdit();
		lblStreet32 = new LabelControl();
		txtShipStreet3 = new TextEdit();
		txtShipStree1 = new TextEdit();
		lblStreet12 = new LabelControl();
		lblStreet22 = new LabelControl();
		txtShipCountry = new TextEdit();
		txtShipStreet2 = new TextEdit();
		lblCountry2 = new LabelControl();
		lblCity2 = new LabelControl();
		txtShipZip = new TextEdit();
		txtShipCity = new TextEdit();
		lblZip2 = new LabelControl();
		lblState2 = new LabelControl();
		txtShipRegion = new TextEdit();
		((System.ComponentModel.ISupportInitialize)groupControl3).BeginInit();
		groupControl3.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)txtPrefix.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtFirstName.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtCompany.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtLastName.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtMiddleName.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)groupControl2).BeginInit();
		groupControl2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)txtBillStreet3.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtBillStreet4.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtBillStreet1.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtBillCountry.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtBillStreet2.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtBillZip.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtBillCity.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtBillRegion.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
		groupControl1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)txtShipStreet4.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtShipStreet3.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtShipStree1.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtShipCountry.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtShipStreet2.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtShipZip.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtShipCity.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtShipRegion.Properties).BeginInit();
		SuspendLayout();
		groupControl3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		groupControl3.Controls.Add(lblPrefix);
		groupControl3.Controls.Add(txtPrefix);
		groupControl3.Controls.Add(lblFirstName);
		groupControl3.Controls.Add(txtFirstName);
		groupControl3.Controls.Add(lblLastName);
		groupControl3.Controls.Add(txtCompany);
		groupControl3.Controls.Add(txtLastName);
		groupControl3.Controls.Add(lblCompany);
		groupControl3.Controls.Add(lblMiddleName);
		groupControl3.Controls.Add(txtMiddleName);
		groupControl3.Location = new Point(12, 12);
		groupControl3.Name = "groupControl3";
		groupControl3.Size = new Size(588, 111);
		groupControl3.TabIndex = 0;
		groupControl3.Text = "Contact";
		lblPrefix.Location = new Point(8, 30);
		lblPrefix.Name = "lblPrefix";
		lblPrefix.Size = new Size(28, 13);
		lblPrefix.TabIndex = 7;
		lblPrefix.Text = "Prefix:";
		txtPrefix.Location = new Point(111, 27);
		txtPrefix.Name = "txtPrefix";
		txtPrefix.Size = new Size(170, 20);
		txtPrefix.TabIndex = 0;
		lblFirstName.Location = new Point(302, 30);
		lblFirstName.Name = "lblFirstName";
		lblFirstName.Size = new Size(51, 13);
		lblFirstName.TabIndex = 9;
		lblFirstName.Text = "First name:";
		txtFirstName.Location = new Point(396, 27);
		txtFirstName.Name = "txtFirstName";
		txtFirstName.Size = new Size(170, 20);
		txtFirstName.TabIndex = 1;
		lblLastName.Location = new Point(302, 56);
		lblLastName.Name = "lblLastName";
		lblLastName.Size = new Size(50, 13);
		lblLastName.TabIndex = 11;
		lblLastName.Text = "Last name:";
		txtCompany.Location = new Point(111, 79);
		txtCompany.Name = "txtCompany";
		txtCompany.Size = new Size(170, 20);
		txtCompany.TabIndex = 4;
		txtLastName.Location = new Point(396, 53);
		txtLastName.Name = "txtLastName";
		txtLastName.Size = new Size(170, 20);
		txtLastName.TabIndex = 3;
		lblCompany.Location = new Point(8, 82);
		lblCompany.Name = "lblCompany";
		lblCompany.Size = new Size(75, 13);
		lblCompany.TabIndex = 15;
		lblCompany.Text = "Company name:";
		lblMiddleName.Location = new Point(8, 56);
		lblMiddleName.Name = "lblMiddleName";
		lblMiddleName.Size = new Size(60, 13);
		lblMiddleName.TabIndex = 13;
		lblMiddleName.Text = "Middle name:";
		txtMiddleName.Location = new Point(111, 53);
		txtMiddleName.Name = "txtMiddleName";
		txtMiddleName.Size = new Size(170, 20);
		txtMiddleName.TabIndex = 2;
		groupControl2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		groupControl2.Controls.Add(txtBillStreet3);
		groupControl2.Controls.Add(txtBillStreet4);
		groupControl2.Controls.Add(lblStreet31);
		groupControl2.Controls.Add(lblStreet41);
		groupControl2.Controls.Add(txtBillStreet1);
		groupControl2.Controls.Add(lblStreet11);
		groupControl2.Controls.Add(lblStreet21);
		groupControl2.Controls.Add(txtBillCountry);
		groupControl2.Controls.Add(txtBillStreet2);
		groupControl2.Controls.Add(lblCountry1);
		groupControl2.Controls.Add(lblCity1);
		groupControl2.Controls.Add(txtBillZip);
		groupControl2.Controls.Add(txtBillCity);
		groupControl2.Controls.Add(lblZip1);
		groupControl2.Controls.Add(lblState1);
		groupControl2.Controls.Add(txtBillRegion);
		groupControl2.Location = new Point(12, 129);
		groupControl2.Name = "groupControl2";
		groupControl2.Size = new Size(588, 143);
		groupControl2.TabIndex = 1;
		groupControl2.Text = "Billing address";
		txtBillStreet3.Location = new Point(111, 79);
		txtBillStreet3.Name = "txtBillStreet3";
		txtBillStreet3.Size = new Size(170, 20);
		txtBillStreet3.TabIndex = 7;
		txtBillStreet4.Location = new Point(111, 106);
		txtBillStreet4.Name = "txtBillStreet4";
		txtBillStreet4.Size = new Size(170, 20);
		txtBillStreet4.TabIndex = 8;
		lblStreet31.Location = new Point(8, 83);
		lblStreet31.Name = "lblStreet31";
		lblStreet31.Size = new Size(39, 13);
		lblStreet31.TabIndex = 29;
		lblStreet31.Text = "Street 3:";
		lblStreet41.Location = new Point(8, 110);
		lblStreet41.Name = "lblStreet41";
		lblStreet41.Size = new Size(39, 13);
		lblStreet41.TabIndex = 28;
		lblStreet41.Text = "Street 4:";
		txtBillStreet1.Location = new Point(111, 28);
		txtBillStreet1.Name = "txtBillStreet1";
		txtBillStreet1.Size = new Size(170, 20);
		txtBillStreet1.TabIndex = 5;
		lblStreet11.Location = new Point(8, 31);
		lblStreet11.Name = "lblStreet11";
		lblStreet11.Size = new Size(39, 13);
		lblStreet11.TabIndex = 17;
		lblStreet11.Text = "Street 1:";
		lblStreet21.Location = new Point(8, 57);
		lblStreet21.Name = "lblStreet21";
		lblStreet21.Size = new Size(39, 13);
		lblStreet21.TabIndex = 19;
		lblStreet21.Text = "Street 2:";
		txtBillCountry.Location = new Point(396, 105);
		txtBillCountry.Name = "txtBillCountry";
		txtBillCountry.Size = new Size(170, 20);
		txtBillCountry.TabIndex = 12;
		txtBillStreet2.Location = new Point(111, 54);
		txtBillStreet2.Name = "txtBillStreet2";
		txtBillStreet2.Size = new Size(170, 20);
		txtBillStreet2.TabIndex = 6;
		lblCountry1.Location = new Point(302, 109);
		lblCountry1.Name = "lblCountry1";
		lblCountry1.Size = new Size(39, 13);
		lblCountry1.TabIndex = 27;
		lblCountry1.Text = "Country:";
		lblCity1.Location = new Point(302, 32);
		lblCity1.Name = "lblCity1";
		lblCity1.Size = new Size(19, 13);
		lblCity1.TabIndex = 21;
		lblCity1.Text = "City:";
		txtBillZip.Location = new Point(396, 79);
		txtBillZip.Name = "txtBillZip";
		txtBillZip.Size = new Size(170, 20);
		txtBillZip.TabIndex = 11;
		txtBillCity.Location = new Point(396, 28);
		txtBillCity.Name = "txtBillCity";
		txtBillCity.Size = new Size(170, 20);
		txtBillCity.TabIndex = 9;
		lblZip1.Location = new Point(302, 83);
		lblZip1.Name = "lblZip1";
		lblZip1.Size = new Size(16, 13);
		lblZip1.TabIndex = 25;
		lblZip1.Text = "Zip:";
		lblState1.Location = new Point(302, 57);
		lblState1.Name = "lblState1";
		lblState1.Size = new Size(26, 13);
		lblState1.TabIndex = 23;
		lblState1.Text = "State:";
		txtBillRegion.Location = new Point(396, 53);
		txtBillRegion.Name = "txtBillRegion";
		txtBillRegion.Size = new Size(170, 20);
		txtBillRegion.TabIndex = 10;
		groupControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		groupControl1.Controls.Add(lblStreet42);
		groupControl1.Controls.Add(txtShipStreet4);
		groupControl1.Controls.Add(lblStreet32);
		groupControl1.Controls.Add(txtShipStreet3);
		groupControl1.Controls.Add(txtShipStree1);
		groupControl1.Controls.Add(lblStreet12);
		groupControl1.Controls.Add(lblStreet22);
		groupControl1.Controls.Add(txtShipCountry);
		groupControl1.Controls.Add(txtShipStreet2);
		groupControl1.Controls.Add(lblCountry2);
		groupControl1.Controls.Add(lblCity2);
		groupControl1.Controls.Add(txtShipZip);
		groupControl1.Controls.Add(txtShipCity);
		groupControl1.Controls.Add(lblZip2);
		groupControl1.Controls.Add(lblState2);
		groupControl1.Controls.Add(txtShipRegion);
		groupControl1.Location = new Point(12, 281);
		groupControl1.Name = "groupControl1";
		groupControl1.Size = new Size(588, 136);
		groupControl1.TabIndex = 2;
		groupControl1.Text = "Shipping address";
		lblStreet42.Location = new Point(8, 110);
		lblStreet42.Name = "lblStreet42";
		lblStreet42.Size = new Size(39, 13);
		lblStreet42.TabIndex = 31;
		lblStreet42.Text = "Street 4:";
		txtShipStreet4.Location = new Point(111, 107);
		txtShipStreet4.Name = "txtShipStreet4";
		txtShipStreet4.Size = new Size(170, 20);
		txtShipStreet4.TabIndex = 16;
		lblStreet32.Location = new Point(8, 84);
		lblStreet32.Name = "lblStreet32";
		lblStreet32.Size = new Size(39, 13);
		lblStreet32.TabIndex = 29;
		lblStreet32.Text = "Street 3:";
		txtShipStreet3.Location = new Point(111, 81);
		txtShipStreet3.Name = "txtShipStreet3";
		txtShipStreet3.Size = new Size(170, 20);
		txtShipStreet3.TabIndex = 15;
		txtShipStree1.Location = new Point(111, 29);
		txtShipStree1.Name = "txtShipStree1";
		txtShipStree1.Size = new Size(170, 20);
		txtShipStree1.TabIndex = 13;
		lblStreet12.Location = new Point(8, 32);
		lblStreet12.Name = "lblStreet12";
		lblStreet12.Size = new Size(39, 13);
		lblStreet12.TabIndex = 17;
		lblStreet12.Text = "Street 1:";
		lblStreet22.Location = new Point(8, 58);
		lblStreet22.Name = "lblStreet22";
		lblStreet22.Size = new Size(39, 13);
		lblStreet22.TabIndex = 19;
		lblStreet22.Text = "Street 2:";
		txtShipCountry.Location = new Point(396, 107);
		txtShipCountry.Name = "txtShipCountry";
		txtShipCountry.Size = new Size(170, 20);
		txtShipCountry.TabIndex = 20;
		txtShipStreet2.Location = new Point(111, 55);
		txtShipStreet2.Name = "txtShipStreet2";
		txtShipStreet2.Size = new Size(170, 20);
		txtShipStreet2.TabIndex = 14;
		lblCountry2.Location = new Point(302, 110);
		lblCountry2.Name = "lblCountry2";
		lblCountry2.Size = new Size(39, 13);
		lblCountry2.TabIndex = 27;
		lblCountry2.Text = "Country:";
		lblCity2.Location = new Point(302, 32);
		lblCity2.Name = "lblCity2";
		lblCity2.Size = new Size(19, 13);
		lblCity2.TabIndex = 21;
		lblCity2.Text = "City:";
		txtShipZip.Location = new Point(396, 81);
		txtShipZip.Name = "txtShipZip";
		txtShipZip.Size = new Size(170, 20);
		txtShipZip.TabIndex = 19;
		txtShipCity.Location = new Point(396, 29);
		txtShipCity.Name = "txtShipCity";
		txtShipCity.Size = new Size(170, 20);
		txtShipCity.TabIndex = 17;
		lblZip2.Location = new Point(302, 84);
		lblZip2.Name = "lblZip2";
		lblZip2.Size = new Size(16, 13);
		lblZip2.TabIndex = 25;
		lblZip2.Text = "Zip:";
		lblState2.Location = new Point(302, 58);
		lblState2.Name = "lblState2";
		lblState2.Size = new Size(26, 13);
		lblState2.TabIndex = 23;
		lblState2.Text = "State:";
		txtShipRegion.Location = new Point(396, 55);
		txtShipRegion.Name = "txtShipRegion";
		txtShipRegion.Size = new Size(170, 20);
		txtShipRegion.TabIndex = 18;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(groupControl3);
		Controls.Add(groupControl2);
		Controls.Add(groupControl1);
		Name = "CtrlContactAddress";
		Size = new Size(614, 429);
		((System.ComponentModel.ISupportInitialize)groupControl3).EndInit();
		groupControl3.ResumeLayout(false);
		groupControl3.PerformLayout();
		((System.ComponentModel.ISupportInitialize)txtPrefix.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtFirstName.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtCompany.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtLastName.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtMiddleName.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)groupControl2).EndInit();
		groupControl2.ResumeLayout(false);
		groupControl2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)txtBillStreet3.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtBillStreet4.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtBillStreet1.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtBillCountry.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtBillStreet2.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtBillZip.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtBillCity.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtBillRegion.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
		groupControl1.ResumeLayout(false);
		groupControl1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)txtShipStreet4.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtShipStreet3.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtShipStree1.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtShipCountry.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtShipStreet2.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtShipZip.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtShipCity.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtShipRegion.Properties).EndInit();
		ResumeLayout(false);
	}
}
