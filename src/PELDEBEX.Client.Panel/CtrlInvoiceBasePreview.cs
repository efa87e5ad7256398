/*
 * Builds a read-only preview of an invoice or estimate and offers print, email-as-PDF and
 * save-as-PDF from a toolbar. OnLoaded fills an HTML template with company, customer, line item,
 * totals, payment, comment and signature fragments and loads the result into a rich edit control.
 * It runs when the base control loads an entity and again each time the registered action calls
 * OnInvoiceBaseChanged. The company logo and the paid stamp are written once to temp files whose
 * paths are cached in fields and reused across rebuilds. Printing and both PDF paths work on the
 * rich edit control's current contents, so they show the last rebuild. AdjustLayout divides the
 * height between the preview and the linked-items panel after every rebuild and on every resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.API.Native;
using Microsoft.Extensions.Logging;
using Resources = PELDEBEX.Client.Panel.Properties.Resources;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Email.Editor.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.Client.Panel
{
	/// <summary>
	/// Registered as a module that may have several instances open at the same time, each with its
	/// own cached temp file paths.
	/// </summary>
	[Module("Accounting.Modules.Previewer", AllowMultipleInstances = true)]
	public class CtrlInvoiceBasePreview : CtrlInvoiceBasePreviewBase
	{
		#region Static Full Qualified Name
		/// <summary>
		/// The logger is created for the declaring type found through reflection; in this class it
		/// records only PDF export failures.
		/// </summary>
		private static readonly Microsoft.Extensions.Logging.ILogger s_logger = PELDEBEX.Utils.Common.AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
		#endregion

		/// <summary>
		/// Set once in the constructor from the server provider and handed to the base class
		/// through EntityDB.
		/// </summary>
		private readonly IEntityDB<InvoiceBase, InvoiceBaseListView> m_invoiceBaseDB;
		/// <summary>
		/// Id of the logo whose image is currently cached at m_strCompanyLogoPath. OnLoaded
		/// compares it with the company's logo id to tell when the logo has changed and must be
		/// downloaded again.
		/// </summary>
		private System.Guid m_guidCompanyLogoId;
		/// <summary>
		/// Temp file holding the downloaded company logo. It is cleared whenever the logo id
		/// changes, which makes the next rebuild download the image again.
		/// </summary>
		private string m_strCompanyLogoPath;
		/// <summary>
		/// Temp file holding the paid stamp image. It stays null until the first paid invoice is
		/// shown and is then reused for the life of the control.
		/// </summary>
		private string m_strTemplatePaidLogo;

		#region Constructor
		/// <summary>
		/// constructor
		/// </summary>
		public CtrlInvoiceBasePreview()
		{
			m_invoiceBaseDB = ServerProvider.Server.InvoiceBaseDB;

			// SetResource, BindDataSource and AddEventHandlers all use controls created here, so
			// they must run after InitializeComponent.
			InitializeComponent();
			SetResource();
			BindDataSource();
			AddEventHandlers();
		}

		#endregion

		public override void RegisterHandlers()
		{
			base.RegisterHandlers();
			// Each time the action named by GdhavA32Dt(11354) is performed, OnInvoiceBaseChanged
			// rebuilds the preview.
			base.AddSupportedAction(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(11354), new ActionModuleHandler(OnInvoiceBaseChanged), false);
		}

		/// <summary>
		/// set the resource
		/// </summary>
		private void SetResource()
		{
			SuspendLayout();
            // The image indexes set below point into this shared list, so the list is assigned
            // first.
            barManager1.Images = ControlIconList.ImageList;
            barButtonItemPrint.ImageIndex = ControlIconList.Print;
			// The Revert button gets the email icon because its click runs EmailInvoice.
			barButtonItemRevert.ImageIndex = ControlIconList.Email;
			barButtonItemExport.ImageIndex = ControlIconList.Save;

			ChangeUILanguage();

			ResumeLayout();
			PerformLayout();
		}

		private void BindDataSource()
		{
			// Chaining this binding source to m_bdsEntity makes the linked-items list follow the
			// current entity through the member named by GdhavA32Dt(13174).
			m_bdsLinkedItems.DataSource = m_bdsEntity;
			m_bdsLinkedItems.DataMember = qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13174);
		}

		/// <summary>
		/// add event handler
		/// </summary>
		private void AddEventHandlers()
		{
			// All three buttons share one handler, which chooses the action by comparing e.Item
			// with each button.
			barButtonItemPrint.ItemClick += BarButtonItem_ItemClick;
			barButtonItemRevert.ItemClick += BarButtonItem_ItemClick;
			barButtonItemExport.ItemClick += BarButtonItem_ItemClick;
            // Every resize recomputes the split between the preview panel and the linked-items
            // panel.
            SizeChanged += CtrlSizeChanged;
        }

		protected override IEntityDB<InvoiceBase, InvoiceBaseListView> EntityDB
		{
			get { return m_invoiceBaseDB; }
		}

        protected override string EntityName
        {
            get { return Config.ItemName.Invoice; }
        }

        protected override string EntityNamePlural
        {
            get { return Config.ItemName.InvoicePlural; }
        }

        /// <summary>
        /// Returns null, so this control never produces a new entity.
        /// </summary>
        protected override InvoiceBase CreateEntity()
		{
			return null;
		}

		/// <summary>
		/// Rebuilds the whole preview from the current entity. Each section is built as an HTML
		/// fragment and substituted for its placeholder in pTemplate. When a section is switched
		/// off or has no data, its placeholder is replaced with an empty string, so no placeholder
		/// text is left in the output. Values typed by users are HTML-encoded before they are
		/// inserted.
		/// </summary>
		protected override void OnLoaded()
		{
			base.OnLoaded();

			InvoiceBase pInvoiceEntity = Entity as InvoiceBase;
			// A null entity, or one that is not an InvoiceBase, clears the preview and disables
			// all three buttons, so print, email and export have nothing to act on.
			if (pInvoiceEntity == null)
			{
				rtbEntity.Text = System.String.Empty;
				barButtonItemRevert.Enabled = barButtonItemExport.Enabled = barButtonItemPrint.Enabled = false;
				return;
			}

			barButtonItemRevert.Enabled = barButtonItemExport.Enabled = barButtonItemPrint.Enabled = true;

			// Example: on the first load m_guidCompanyLogoId is Guid.Empty while the company logo
			// id is X. The path is cleared here, and the ShowLogo block below downloads the image
			// and stores X.
			if (m_guidCompanyLogoId != InvoiceGlobal.InvoiceCompany.LogoId)
			{
				m_strCompanyLogoPath = System.String.Empty;
			}

			// The configured InvoicePreviewString is used when it has any non-whitespace content;
			// otherwise the built-in InvoiceTemplate resource is used.
			StringBuilder pTemplate = new StringBuilder(System.String.IsNullOrWhiteSpace(InvoiceGlobal.InvoicePreviewString)
				? Resources.InvoiceTemplate
				: InvoiceGlobal.InvoicePreviewString);

			string strLogo = String.Empty;
			if (InvoiceSettingConfig.InvoiceSetting.InvoiceTemplateSetting.ShowLogo)
			{
				// The logo is downloaded only when the id differs from the cached one and no path
				// is cached. Otherwise the existing temp file is reused.
				if (InvoiceGlobal.InvoiceCompany.LogoId != m_guidCompanyLogoId &&
					System.String.IsNullOrWhiteSpace(m_strCompanyLogoPath))
				{
					m_guidCompanyLogoId = InvoiceGlobal.InvoiceCompany.LogoId;
					m_strCompanyLogoPath = Disk.GetTempFileNameWithFullPath(Global.Global.TempPath, qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13202));
					// The logo bytes are fetched from the server by logo id and written to a new
					// temp file. The logo fragment then refers to that file path.
					byte[] lstBytes = ServerProvider.Server.BinaryFileTransferImpl.OpenStreamFile(InvoiceGlobal.InvoiceCompany.LogoId);
					System.IO.File.WriteAllBytes(m_strCompanyLogoPath, lstBytes);
				}

				strLogo = Resources.TemplateLogo.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13214), m_strCompanyLogoPath);
			}
			
			// When ShowLogo is off, strLogo is still empty, so the logo placeholder is removed.
			pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13248), strLogo);

			string strPaidLogo = string.Empty;

            // The paid stamp is added only when the status id equals InvoicePaidId; for any other
            // status its placeholder is emptied.
            if (pInvoiceEntity.Status.Id == InvoiceConstants.InvoicePaidId)
			{
				// The stamp image is saved from resources only once per control instance.
				if (m_strTemplatePaidLogo == null)
				{
					m_strTemplatePaidLogo = Disk.GetTempFileNameWithFullPath(Global.Global.TempPath, qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13202));
					Resources.Paid.Save(m_strTemplatePaidLogo);
				}

				strPaidLogo = Resources.TemplatePaidLogo.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13284), m_strTemplatePaidLogo);
			}

			pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13312), strPaidLogo);

			string strCompanySt1 = "";
			// Each company line is emitted only when its value is non-blank, so missing details
			// leave no empty rows.
			if (!string.IsNullOrWhiteSpace(InvoiceGlobal.InvoiceCompany.Address.Street1))
			{
				strCompanySt1 = Resources.TemplateOneLine.Replace("$(OneLine)", HttpUtility.HtmlEncode(InvoiceGlobal.InvoiceCompany.Address.Street1));
			}

			string strCompanySt2 = "";
			// Concatenating city, region and zip tests whether any of them has content. If all are
			// blank the line is dropped; otherwise all three are joined with the GdhavA32Dt(6584)
			// separator, including any blank parts.
			if(!string.IsNullOrWhiteSpace(InvoiceGlobal.InvoiceCompany.Address.City + InvoiceGlobal.InvoiceCompany.Address.Region + InvoiceGlobal.InvoiceCompany.Address.Zip))
			{
				strCompanySt2 = Resources.TemplateOneLine.Replace("$(OneLine)", HttpUtility.HtmlEncode(InvoiceGlobal.InvoiceCompany.Address.City) + qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(6584) + HttpUtility.HtmlEncode(InvoiceGlobal.InvoiceCompany.Address.Region) + qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(6584) + HttpUtility.HtmlEncode(InvoiceGlobal.InvoiceCompany.Address.Zip));	
			}

			string strCompanyBusNo = "";
			if (!string.IsNullOrWhiteSpace(InvoiceGlobal.InvoiceCompany.BusinessNumber))
			{
				// The label placeholder is filled with GdhavA32Dt(13434) first, and the encoded
				// business number then fills $(OneLine).
				strCompanyBusNo = Resources.TemplateOneLineWithLabel.Replace("$(OneLineWithLabel)", qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13434)).Replace("$(OneLine)", HttpUtility.HtmlEncode(InvoiceGlobal.InvoiceCompany.BusinessNumber));
			}

			string strCompanyTel = "";
			if (!string.IsNullOrWhiteSpace(InvoiceGlobal.InvoiceCompany.TelNumber))
			{
				strCompanyTel = Resources.TemplateOneLineWithLabel.Replace("$(OneLineWithLabel)", qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13444)).Replace("$(OneLine)", HttpUtility.HtmlEncode(InvoiceGlobal.InvoiceCompany.TelNumber));
			}

			string strCompanyEmail = "";
			if (!string.IsNullOrWhiteSpace(InvoiceGlobal.InvoiceCompany.EmailAddress))
			{
				strCompanyEmail = Resources.TemplateOneLineWithLabel.Replace("$(OneLineWithLabel)", qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13456)).Replace("$(OneLine)", HttpUtility.HtmlEncode(InvoiceGlobal.InvoiceCompany.EmailAddress));
			}

			// The company name is always inserted, even when it is blank; the other lines appear
			// only if they were built above.
			string strCompanyInfo = Resources.TemplateCompanyInfo.Replace("$(CompanyTitle)", HttpUtility.HtmlEncode(InvoiceGlobal.InvoiceCompany.Name))
				.Replace("$(CompanySt1)", strCompanySt1)
				.Replace("$(CompanySt2)", strCompanySt2)
				.Replace("$(CompanyBusNo)", strCompanyBusNo)
				.Replace("$(CompanyTel)", strCompanyTel)
				.Replace("$(CompanyEmail)", strCompanyEmail);

			pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13808), strCompanyInfo);

			string strType = string.Empty;
			// A title is produced only for Invoice and Estimate types. Any other type leaves the
			// title placeholder empty.
			if (pInvoiceEntity.Type == InvoiceType.Invoice)
			{
				strType = Resources.TemplateTitle.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13860), Config.ItemName.Invoice);
			}
			else if (pInvoiceEntity.Type == InvoiceType.Estimate)
			{
				strType = Resources.TemplateTitle.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13860), Config.ItemName.Estimate);
			}
			pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13896), strType);

			// The ?. operator lets a null billing address give empty text. Street1 is always
			// included, and Streets 2 to 4 are appended after the GdhavA32Dt(13934) separator only
			// when they are non-blank.
			string strAddrEn = HttpUtility.HtmlEncode(pInvoiceEntity.BillingAddress?.Street1);
			if (!string.IsNullOrWhiteSpace(pInvoiceEntity.BillingAddress?.Street2))
			{
				strAddrEn += qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13934) + HttpUtility.HtmlEncode(pInvoiceEntity.BillingAddress.Street2);
			}
			if (!string.IsNullOrWhiteSpace(pInvoiceEntity.BillingAddress?.Street3))
			{
				strAddrEn += qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13934) + HttpUtility.HtmlEncode(pInvoiceEntity.BillingAddress.Street3);
			}
			if (!string.IsNullOrWhiteSpace(pInvoiceEntity.BillingAddress?.Street4))
			{
				strAddrEn += qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13934) + HttpUtility.HtmlEncode(pInvoiceEntity.BillingAddress.Street4);
			}

			// City, region and zip are always joined here, so when all three are empty the line
			// holds only the two separators.
			string strBillingAddrOtherLan = HttpUtility.HtmlEncode(pInvoiceEntity.BillingAddress?.City) + qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(6584) + HttpUtility.HtmlEncode(pInvoiceEntity.BillingAddress?.Region) + qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(6584) + HttpUtility.HtmlEncode(pInvoiceEntity.BillingAddress?.Zip);

			// The shipping street lines follow the same rules as the billing ones.
			string strShippingAddr = HttpUtility.HtmlEncode(pInvoiceEntity.ShippingAddress?.Street1);
			if (!string.IsNullOrWhiteSpace(pInvoiceEntity.ShippingAddress?.Street2))
			{
				strShippingAddr += qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13934) + HttpUtility.HtmlEncode(pInvoiceEntity.ShippingAddress.Street2);
			}
			if (!string.IsNullOrWhiteSpace(pInvoiceEntity.ShippingAddress?.Street3))
			{
				strShippingAddr += qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13934) + HttpUtility.HtmlEncode(pInvoiceEntity.ShippingAddress.Street3);
			}
			if (!string.IsNullOrWhiteSpace(pInvoiceEntity.ShippingAddress?.Street4))
			{
				strShippingAddr += qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13934) + HttpUtility.HtmlEncode(pInvoiceEntity.ShippingAddress.Street4);
			}

			string strShippingAddrOtherLan = HttpUtility.HtmlEncode(pInvoiceEntity.ShippingAddress?.City) + qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(6584) + HttpUtility.HtmlEncode(pInvoiceEntity.ShippingAddress?.Region) + qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(6584) + HttpUtility.HtmlEncode(pInvoiceEntity.ShippingAddress?.Zip);

			// The contact name is built from the name parts by GetContactName and then encoded.
			string strMainStaffName = HttpUtility.HtmlEncode(GetContactName(pInvoiceEntity));
			string strCustomerCompanyName = HttpUtility.HtmlEncode(pInvoiceEntity.CompanyName);

			// The bill-to block gets a localized heading, the customer company, the contact name,
			// the street lines and the city line.
			string strInvoiceTo = Resources.TemplateInvoiceTo
				.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13948), LanguageService.GetString(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13978)))
				.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14092), strCustomerCompanyName)
				.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14126), strMainStaffName)
				.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14162), strAddrEn)
				.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14216), strBillingAddrOtherLan);
			pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14260), strInvoiceTo);

			string strShippingTo = String.Empty;
			// The ship-to block is built only when ShowShippingTo is on. It reuses the billing
			// company and contact but uses the shipping addresses.
			if (InvoiceSettingConfig.InvoiceSetting.InvoiceTemplateSetting.ShowShippingTo)
			{
				strShippingTo = Resources.TemplateShippingTo
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14306), LanguageService.GetString(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14338)))
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14092), strCustomerCompanyName)
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14126), strMainStaffName)
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14162), strShippingAddr)
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14216), strShippingAddrOtherLan);
			}

			pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14454), strShippingTo);

			string strType2 = string.Empty;
			// strType2 is the item name followed by GdhavA32Dt(14502); it stays empty for types
			// other than Invoice and Estimate.
			if (pInvoiceEntity.Type == InvoiceType.Invoice)
			{
				strType2 = Config.ItemName.Invoice + qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14502);
			}
			else if (pInvoiceEntity.Type == InvoiceType.Estimate)
			{
				strType2 = Config.ItemName.Estimate + qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14502);
			}
			// Labels come from InvoiceFieldsConfig and values from the entity. Dates use
			// ToShortDateString, so they follow the current culture.
			string strInvoiceMeta = Resources.TemplateInvoiceMeta.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14510), strType2)
				.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14548), $@"{InvoiceFieldsConfig.InstanceOf().Date}")
				.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14582), $@"{InvoiceFieldsConfig.InstanceOf().DueDate}")
				.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14624), LanguageService.GetString(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14660)))
				.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14702), HttpUtility.HtmlEncode(pInvoiceEntity.InvoiceNumber))
				.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14740),
					pInvoiceEntity.Date.ToShortDateString())
				.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14774),
					pInvoiceEntity.DueDate.Date.ToShortDateString())
				.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14816), HttpUtility.HtmlEncode($@"{pInvoiceEntity.Term}"));
			pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14852), strInvoiceMeta);

			StringBuilder sbdInvoiceItems = new StringBuilder();

			int i = 0;

			// With no items, both the product table placeholder and the summary placeholder are
			// removed, so subtotal, discount, tax and total are not shown at all.
			if (pInvoiceEntity.Items.Count == 0)
			{
				pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14904), "");
				pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14956), "");
			}
			else
			{
				// The configured number of quantity decimals is placed into the GdhavA32Dt(15150)
				// format string through string.Format.
				int qtyDecDigits = InvoiceSettingConfig.InvoiceSetting.InvoiceTemplateSetting.QuantityDecimalDigits;
				foreach (InvoiceItem item in pInvoiceEntity.Items)
				{
					// Because i is post-incremented, rows alternate between the two templates: the
					// first item (i = 0) uses Product1, the second uses Product2, the third uses
					// Product1 again.
					string template = i++ % 2 == 0 ? Resources.TemplateInvoiceProduct1 : Resources.TemplateInvoiceProduct2;
					// Name and description are encoded. Unit price and line total are formatted by
					// InvoiceUtil.GetCurrencyString from the invoice currency, display currency
					// and exchange rate.
					template = template.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15014), HttpUtility.HtmlEncode(item.Name))
						.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15042), HttpUtility.HtmlEncode(item.Description))
						.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15084), InvoiceUtil.GetCurrencyString(pInvoiceEntity.Currency, item.UnitPrice, pInvoiceEntity.DisplayCurrency, pInvoiceEntity.ExchangeRate))
						.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15124), item.Quantity.ToString(string.Format(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15150), qtyDecDigits)))
						.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15162), InvoiceUtil.GetCurrencyString(pInvoiceEntity.Currency, item.Total, pInvoiceEntity.DisplayCurrency, pInvoiceEntity.ExchangeRate));
					
					sbdInvoiceItems.AppendLine(template);
				}

				// The column headers come from InvoiceItemFieldsConfig, and the rows built above
				// are placed into the table.
				string dhInvoiceProducts = Resources.TemplateProductInfo.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15192), $@"{InvoiceItemFieldsConfig.InstanceOf().Title}")
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15220), $@"{InvoiceItemFieldsConfig.InstanceOf().Description}")
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15262), $@"{InvoiceItemFieldsConfig.InstanceOf().UnitPrice}")
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15302), $@"{InvoiceItemFieldsConfig.InstanceOf().Quantity}")
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15328), $@"{InvoiceItemFieldsConfig.InstanceOf().Price}")
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15358), sbdInvoiceItems.ToString());
				pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14904), dhInvoiceProducts);

				decimal dcmDiscount = 0;
				string dsDiscontStr = null;
				StringBuilder sbdDiscount = new StringBuilder();
				// A discount row appears only when a discount exists and its value is non-zero.
				// Percent example: SubTotal 200 with value 15 gives 200 × 0.01 × 15 = 30. For the
				// Amount type the value is used as is. Any other type keeps dcmDiscount at 0, but
				// the row is still emitted.
				if (pInvoiceEntity.Discount != null && pInvoiceEntity.Discount.Value != 0)
				{
					if (pInvoiceEntity.Discount.Type == InvoiceDiscountType.Percent)
					{
						dcmDiscount = (pInvoiceEntity.SubTotal * 0.01m) * pInvoiceEntity.Discount.Value;
						// Only percent discounts get a label. For amount discounts dsDiscontStr
						// stays null and adds nothing when concatenated.
						dsDiscontStr = System.String.Format(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15400), pInvoiceEntity.Discount.Value);
					}
					else if (pInvoiceEntity.Discount.Type == InvoiceDiscountType.Amount)
					{
						dcmDiscount = pInvoiceEntity.Discount.Value;
					}

					// The row is built by appending fixed markup pieces around the formatted
					// amount; the tax row below uses the same pieces.
					sbdDiscount.Append(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15414));
					sbdDiscount.Append(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15426) + dsDiscontStr + qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15454));
					sbdDiscount.Append(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15470));
					sbdDiscount.Append(InvoiceUtil.GetCurrencyString(pInvoiceEntity.Currency, dcmDiscount, pInvoiceEntity.DisplayCurrency, pInvoiceEntity.ExchangeRate));
					sbdDiscount.Append(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15482));
					sbdDiscount.Append(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15496));
				}

				string tempNativeTotal = "";
				// The native-total fragment is produced only when a display currency is set, and
				// it wraps the currency's encoded code.
				if(pInvoiceEntity.DisplayCurrency != null)
				{
					tempNativeTotal = qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15510) + HttpUtility.HtmlEncode(pInvoiceEntity.DisplayCurrency.Code) + qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15516);
				}

				StringBuilder sbdTax = new StringBuilder();
				// The tax row is omitted when Tax is zero.
				if (pInvoiceEntity.Tax != 0)
				{
					sbdTax.Append(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15414));
					sbdTax.Append(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15522));
					sbdTax.Append(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15470));
					sbdTax.Append(InvoiceUtil.GetCurrencyString(pInvoiceEntity.Currency, pInvoiceEntity.Tax, pInvoiceEntity.DisplayCurrency, pInvoiceEntity.ExchangeRate));
					sbdTax.Append(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15482));
					sbdTax.Append(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15496));
				}

				// The discounted subtotal is computed here (200 − 30 = 170 in the example above),
				// while Total is taken from the entity as stored rather than recomputed.
				string dhInvoiceProductSummary = Resources.TemplateProductSummary.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15552), InvoiceUtil.GetCurrencyString(pInvoiceEntity.Currency, pInvoiceEntity.SubTotal, pInvoiceEntity.DisplayCurrency, pInvoiceEntity.ExchangeRate))
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15572), sbdDiscount.ToString())
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15598), InvoiceUtil.GetCurrencyString(pInvoiceEntity.Currency, pInvoiceEntity.SubTotal - dcmDiscount, pInvoiceEntity.DisplayCurrency, pInvoiceEntity.ExchangeRate))
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15626), sbdTax.ToString())
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15642), InvoiceUtil.GetCurrencyString(pInvoiceEntity.Currency, pInvoiceEntity.Total, pInvoiceEntity.DisplayCurrency, pInvoiceEntity.ExchangeRate))
					.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15662), tempNativeTotal);
				pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(14956), dhInvoiceProductSummary);
			}

			string strComment = string.Empty;
			// The comment is shown only when it is non-blank and ShowComment is on. Encoding
			// happens first and newline replacement second, so the inserted GdhavA32Dt(13934)
			// markup is not escaped.
			if (!string.IsNullOrWhiteSpace(pInvoiceEntity.Comment) && InvoiceSettingConfig.InvoiceSetting.InvoiceTemplateSetting.ShowComment)
			{
				strComment = Resources.TemplateComment.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15698), HttpUtility.HtmlEncode(pInvoiceEntity.Comment).Replace(System.Environment.NewLine, qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13934)));
			}
			pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15722), strComment);

			string sbdPayments = string.Empty;
			// i is reset so payment rows start with TemplateInvoicePayment and then alternate with
			// TemplateInvoicePayment2.
			i = 0;
			// Payment history appears only for the Invoice type, only when ShowPaymentHistory is
			// on, and only when at least one payment exists.
			if (InvoiceSettingConfig.InvoiceSetting.InvoiceTemplateSetting.ShowPaymentHistory && pInvoiceEntity.Type == InvoiceType.Invoice &&
				pInvoiceEntity.Payments.Count > 0)
			{
				StringBuilder sbdInvoicePayments = new StringBuilder();
				foreach (var payment in pInvoiceEntity.Payments)
				{
					string paymentTemplate = i++ % 2 == 0 ? Resources.TemplateInvoicePayment : Resources.TemplateInvoicePayment2;
					var template = paymentTemplate
						.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15764), $@"{payment.Date.ToShortDateString()}")
						.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15782), InvoiceUtil.GetCurrencyString(pInvoiceEntity.Currency, payment.Amount, pInvoiceEntity.DisplayCurrency, pInvoiceEntity.ExchangeRate))
						.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15804), HttpUtility.HtmlEncode(payment.PaymentMethod?.Name))
						.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15842), HttpUtility.HtmlEncode(payment.Description));

					sbdInvoicePayments.AppendLine(template);
				}

				sbdPayments = Resources.TemplatePaymentHistory.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15874), sbdInvoicePayments.ToString());
			}
			pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15916), sbdPayments);

			string strSignature = "";
			// A null signature becomes empty text; the signature is HTML-encoded when it is
			// substituted below.
			if (InvoiceSettingConfig.InvoiceSetting.InvoiceTemplateSetting.ShowSignature)
			{
				strSignature = InvoiceGlobal.InvoiceCompany.Signature ?? "";
			}

			pTemplate.Replace(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(15974), HttpUtility.HtmlEncode(strSignature));

			// The unit is set to inches after the HTML is loaded, so the 0.9 margin values mean
			// inches. Only the first section gets these margins.
			rtbEntity.HtmlText = pTemplate.ToString();
            rtbEntity.Document.Unit = DevExpress.Office.DocumentUnit.Inch;
			rtbEntity.Document.Sections[0].Margins.Left = 0.9f;
			rtbEntity.Document.Sections[0].Margins.Right = 0.9f;

            // The linked-items panel is shown only when the attachment-links feature is enabled
            // and the entity has related items.
            bool isEnabled = Global.Global.IsEnabled(ClientFeatureType.AttachmentLinks) && Entity.RelatedItems.Any();
            m_pnlLinksItems.Visible = isEnabled;			
			if (isEnabled)
			{
				// DataMember is set again before binding, and the owner and entity passed to the
				// linked-items control are this invoice's ids.
				m_bdsLinkedItems.DataMember = qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(13174);
				m_ctlLinkedItems.Bind(m_bdsLinkedItems);

				m_ctlLinkedItems.OwnerItem = new OwnerItem(ItemType.InvoiceBase, Entity.OwnerId);
				m_ctlLinkedItems.Entity = new Entity(EntityType.InvoiceBase, Entity.Id);
			}

			// Panel visibility may have just changed, so the layout is recomputed.
			AdjustLayout();
		}

		/// <summary>
		/// Places the preview panel directly below the top bar dock and decides whether the
		/// linked-items panel takes part of the remaining height.
		/// </summary>
		private void AdjustLayout()
		{
			#region Top

			int ctlTop = barDockControlTop.Top;
			barDockControlTop.Top = ctlTop;

			#region Main
			ctlTop = barDockControlTop.Top + barDockControlTop.Height;
			m_pnlMain.Top = ctlTop;
			#endregion
			#endregion
			#region Mid
			// Example with Size.Height 720 and a 29-pixel top bar: the space is 720 − 29 − 12 =
			// 679, and 30% of it is 203.7, which is within the 134 to 268 clamp and is cast to
			// 203. The main panel is 476 high (bottom at 505), and the links panel starts 6 pixels
			// lower at 511 and is 203 high.
			if (m_pnlLinksItems.Visible)
			{
				int containerFinalHeight = Size.Height - ctlTop - 12;

				int defaultBorderHeight = (int)Math.Min(268, Math.Max(containerFinalHeight * .3, 134));
				
				m_pnlMain.Height = Size.Height - defaultBorderHeight - ctlTop - 12;


				ctlTop = m_pnlMain.Bottom + 6;
				m_pnlLinksItems.Top = ctlTop;

				ctlTop = m_pnlMain.Bottom + 6;
				m_pnlLinksItems.Top = ctlTop;

				m_pnlLinksItems.Height = defaultBorderHeight;
			}
			else
			{
				// With no links panel, the preview fills the height down to 10 pixels from the
				// bottom. The hidden links panel is still moved below it.
				m_pnlMain.Height = Size.Height - ctlTop - 10;

				ctlTop = m_pnlMain.Bottom + 6;
				m_pnlLinksItems.Top = ctlTop;
			}
			#endregion
		}

		/// <summary>
		/// Joins Prefix, FirstName, MiddleName and LastName with single spaces, skipping blank
		/// parts so no double or leading spaces appear. Example: Prefix "Dr", blank first and
		/// middle names, and LastName "B" give "Dr B"; if all parts are blank the result is an
		/// empty string.
		/// </summary>
		private string GetContactName(InvoiceBase pInvoiceEntity)
		{
			StringBuilder sbdName = new StringBuilder();

			if (!String.IsNullOrWhiteSpace(pInvoiceEntity.Prefix))
			{
				sbdName.Append(pInvoiceEntity.Prefix);
			}

			if (!String.IsNullOrWhiteSpace(pInvoiceEntity.FirstName))
			{
				if (sbdName.Length != 0)
				{
					sbdName.Append(' ');
				}
				sbdName.Append(pInvoiceEntity.FirstName);
			}

			if (!String.IsNullOrWhiteSpace(pInvoiceEntity.MiddleName))
			{
				if (sbdName.Length != 0)
				{
					sbdName.Append(' ');
				}
				sbdName.Append(pInvoiceEntity.MiddleName);
			}

			if (!String.IsNullOrWhiteSpace(pInvoiceEntity.LastName))
			{
				if (sbdName.Length != 0)
				{
					sbdName.Append(' ');
				}
				sbdName.Append(pInvoiceEntity.LastName);
			}

			return sbdName.ToString();
		}

		/// <summary>
		/// Shows the wait cursor during the chosen action; the finally block restores the previous
		/// cursor even if the action throws.
		/// </summary>
		private void BarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			System.Windows.Forms.Cursor pCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				if (e.Item == barButtonItemPrint)
				{
					PrintInvoice();
				}
				else if (e.Item == barButtonItemRevert)
				{
					EmailInvoice();
				}
				else if (e.Item == barButtonItemExport)
				{
					ExportInvoiceToPdf();
				}
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = pCursor;
			}
		}

		private void CtrlSizeChanged(object sender, EventArgs e)
		{
			AdjustLayout();
		}

		/// <summary>
		/// Does nothing without an entity. The suggested file name is the GdhavA32Dt(16054) prefix
		/// for estimates or GdhavA32Dt(16036) otherwise, then a separator, the invoice number and
		/// GdhavA32Dt(16080). The export runs only if the dialog returns OK.
		/// </summary>
		private void ExportInvoiceToPdf()
		{
			if (Entity == null)
			{
				return;
			}

			sfdSaveInvoiceAsPdf.FileName = (Entity.Type == InvoiceType.Estimate ? qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16054) : qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16036)) +
				qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16074) +
				Entity.InvoiceNumber + qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16080);
			if (sfdSaveInvoiceAsPdf.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					// Export failures are logged and reported to the user.
					rtbEntity.ExportToPdf(sfdSaveInvoiceAsPdf.FileName);
				}
				catch (Exception ex)
				{
					// The error is logged, and its message is shown to the user in an error
					// message box.
					s_logger.LogError(ex, qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16092));
					PELDEBEXMessageBox.Show(ex.Message, LanguageService.GetString(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16202)), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

        /// <summary>
        /// Exports the preview to a temp PDF and opens a new email with that PDF attached and the
        /// invoice's contact or company as recipient.
        /// </summary>
        private void EmailInvoice()
		{
			if (Entity == null)
			{
				return;
			}

			Entity entity = new Entity();

			// The contact is preferred; the company is used only when there is no contact id. If
			// neither id is set, a warning is shown and no email is composed.
			if (Entity.ContactId != System.Guid.Empty)
			{
				entity.EntityType = EntityType.Contact;
				entity.Id = Entity.ContactId;
			}
			else if (Entity.CompanyId != System.Guid.Empty)
			{
				entity.EntityType = EntityType.Company;
				entity.Id = Entity.CompanyId;
			}

			if (entity.Id == System.Guid.Empty)
			{
				PELDEBEXMessageBox.Show(LanguageService.GetString(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16136)), LanguageService.GetString(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16202)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

            IEntityItem receiver = CommonDB.GetEntityItem(entity);
			// A receiver that cannot be found also stops the method with a warning.
			if (receiver == null)
			{
				PELDEBEXMessageBox.Show(LanguageService.GetString(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16272)), LanguageService.GetString(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16202)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			var fileName = (Entity.Type == InvoiceType.Estimate ? qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16054) : qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16036)) +
				qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16074) +
				Entity.InvoiceNumber + qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16080);
            // The invoice number becomes part of a path, so every invalid file name character is
            // replaced by "_". Example: "A/B" is split into "A" and "B" and joined back as "A_B".
            fileName = string.Join("_", fileName.Split(Path.GetInvalidFileNameChars()));
            var tempPath = Disk.GetTempFolder(Global.Global.TempPath);
            // The temp folder is created if it does not exist before the export writes into it.
            Disk.SafeCreateDirectory(tempPath);
            var filePath = Path.Combine(tempPath, fileName);

            try
            {
                rtbEntity.ExportToPdf(filePath);
            }
            catch (Exception ex)
            {
                // An export failure is logged and the method returns without composing an email or
                // telling the user.
                s_logger.LogError(ex, qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16092));
                return;
            }

		    var attachments = new List<EmailRecipient>();

		    var receiverEmail = receiver.EmailAddress;
            // When the receiver is not the user's own entity, the address is taken from the entity
            // linked through receiver.Entity, and it may come back null.
            if (!EntityRelationDB.IfOwnEntity(receiver.EntityType, receiver.Id))
            {
                receiverEmail = CommonDB.GetEntityItem(receiver.Entity)?.EmailAddress;
            }
			// A recipient is added only when an address exists, so the compose window can open
			// with an empty recipient list.
			if (!string.IsNullOrEmpty(receiverEmail))
			{
				var recipient = new EmailRecipient {Name = receiver.Name, Address = receiverEmail};
            	attachments.Add(recipient);
            }

			var subject = qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16344) + Entity.InvoiceNumber;
			// Performs the compose-email action with the main form as owner, passing the recipient
			// list, the subject and the exported PDF path as the attachment.
			Actions.PerformAction(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16380), qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16448), Global.Global.FrmMain, new ComposeNewEmailEventArgs(attachments, subject, new string[] { filePath }));
		}

        /// <summary>
        /// Creates a new printing system for each call, hides the Open, Customize, Save and
        /// PrintDirect commands, and shows a ribbon preview of the rich edit control. The EndPrint
        /// handler closes the preview once printing finishes.
        /// </summary>
        private void PrintInvoice()
		{
			if (Entity == null)
			{
				return;
			}

			PrintingSystem pPrintingSystem = new PrintingSystem();
			pPrintingSystem.EndPrint += (sender, args) => ((PrintingSystem)sender).ExecCommand(PrintingSystemCommand.ClosePreview);
			pPrintingSystem.SetCommandVisibility(PrintingSystemCommand.Open, CommandVisibility.None);
			pPrintingSystem.SetCommandVisibility(PrintingSystemCommand.Customize, CommandVisibility.None);
			pPrintingSystem.SetCommandVisibility(PrintingSystemCommand.Save, CommandVisibility.None);
			pPrintingSystem.SetCommandVisibility(PrintingSystemCommand.PrintDirect, CommandVisibility.None);

			PrintableComponentLink printableCompLink = new PrintableComponentLink(pPrintingSystem);
			printableCompLink.Component = rtbEntity;

			printableCompLink.CreateDocument();
			printableCompLink.ShowRibbonPreview(rtbEntity.LookAndFeel);
		}

		/// <summary>
		/// Handles the action registered in RegisterHandlers by rebuilding the preview for the
		/// current entity.
		/// </summary>
		private EventArgs OnInvoiceBaseChanged(string strActionId, object objSender, EventArgs e)
		{
			OnLoaded();

			return EventArgs.Empty;
		}

		/// <summary>
		/// Reloads the three button captions from the language service, so the designer captions
		/// are replaced at run time.
		/// </summary>
		protected override void OnLanguageChanged()
		{
			barButtonItemRevert.Caption = LanguageService.GetString(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16530));
			barButtonItemPrint.Caption = LanguageService.GetString(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16572));
			barButtonItemExport.Caption = LanguageService.GetString(qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(16614));
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on explicit disposal and only if it was
			// created.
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
            this.rtbEntity = new DevExpress.XtraRichEdit.RichEditControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItemRevert = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExport = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.sfdSaveInvoiceAsPdf = new System.Windows.Forms.SaveFileDialog();
            this.m_bdsLinkedItems = new System.Windows.Forms.BindingSource();
            this.m_pnlLinksItems = new DevExpress.XtraEditors.PanelControl();
            this.m_ctlLinkedItems = new PELDEBEX.Client.Panel.CtrlLinkedItem();
            this.m_pnlMain = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsLinkedItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLinksItems)).BeginInit();
            this.m_pnlLinksItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlMain)).BeginInit();
            this.m_pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtbEntity
            // 
            this.rtbEntity.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.rtbEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbEntity.Location = new System.Drawing.Point(0, 0);
            this.rtbEntity.MenuManager = this.barManager1;
            this.rtbEntity.Name = "rtbEntity";
            this.rtbEntity.Options.DocumentCapabilities.Bookmarks = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.rtbEntity.Options.DocumentCapabilities.HeadersFooters = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.rtbEntity.Options.DocumentSaveOptions.CurrentFormat = DevExpress.XtraRichEdit.DocumentFormat.Mht;
            this.rtbEntity.Options.DocumentSaveOptions.DefaultFormat = DevExpress.XtraRichEdit.DocumentFormat.Mht;
            this.rtbEntity.Options.Export.Html.EmbedImages = true;
            this.rtbEntity.Options.Import.FallbackFormat = DevExpress.XtraRichEdit.DocumentFormat.Mht;
            this.rtbEntity.ReadOnly = true;
            this.rtbEntity.ShowCaretInReadOnly = false;
            this.rtbEntity.Size = new System.Drawing.Size(568, 548);
            this.rtbEntity.TabIndex = 6;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemRevert,
            this.barButtonItemPrint,
            this.barButtonItemExport});
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Workspace";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRevert, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExport, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Workspace";
            // 
            // barButtonItemRevert
            // 
            this.barButtonItemRevert.Caption = "Revert";
            this.barButtonItemRevert.Id = 0;
            this.barButtonItemRevert.Name = "barButtonItemRevert";
            // 
            // barButtonItemPrint
            // 
            this.barButtonItemPrint.Caption = "Print";
            this.barButtonItemPrint.Id = 1;
            this.barButtonItemPrint.Name = "barButtonItemPrint";
            // 
            // barButtonItemExport
            // 
            this.barButtonItemExport.Caption = "Save";
            this.barButtonItemExport.Id = 2;
            this.barButtonItemExport.Name = "barButtonItemExport";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(568, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 720);
            this.barDockControlBottom.Size = new System.Drawing.Size(568, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 691);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(568, 29);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 691);
            // 
            // sfdSaveInvoiceAsPdf
            // 
            this.sfdSaveInvoiceAsPdf.DefaultExt = "pdf";
            this.sfdSaveInvoiceAsPdf.FileName = "Invoice";
            this.sfdSaveInvoiceAsPdf.Filter = "PDF File[*.pdf]|*.pdf|All Files[*.*]|*.*";
            // 
            // m_pnlLinksItems
            // 
            this.m_pnlLinksItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_pnlLinksItems.Appearance.BackColor = System.Drawing.Color.White;
            this.m_pnlLinksItems.Appearance.Options.UseBackColor = true;
            this.m_pnlLinksItems.Controls.Add(this.m_ctlLinkedItems);
            this.m_pnlLinksItems.Location = new System.Drawing.Point(0, 580);
            this.m_pnlLinksItems.LookAndFeel.SkinName = "VistaCRM";
            this.m_pnlLinksItems.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_pnlLinksItems.Name = "m_pnlLinksItems";
            this.m_pnlLinksItems.Size = new System.Drawing.Size(568, 131);
            this.m_pnlLinksItems.TabIndex = 83;
            // 
            // m_ctlLinkedItems
            // 
            this.m_ctlLinkedItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctlLinkedItems.Location = new System.Drawing.Point(2, 2);
            this.m_ctlLinkedItems.Name = "m_ctlLinkedItems";
            this.m_ctlLinkedItems.Size = new System.Drawing.Size(564, 127);
            this.m_ctlLinkedItems.TabIndex = 0;
            // 
            // m_pnlMain
            // 
            this.m_pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlMain.Appearance.Options.UseBackColor = true;
            this.m_pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlMain.Controls.Add(this.rtbEntity);
            this.m_pnlMain.Location = new System.Drawing.Point(0, 26);
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.Size = new System.Drawing.Size(568, 548);
            this.m_pnlMain.TabIndex = 88;
            // 
            // CtrlInvoiceBasePreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlMain);
            this.Controls.Add(this.m_pnlLinksItems);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CtrlInvoiceBasePreview";
            this.Size = new System.Drawing.Size(568, 720);
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsLinkedItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLinksItems)).EndInit();
            this.m_pnlLinksItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlMain)).EndInit();
            this.m_pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds the rendered preview; printing, PDF export and the email attachment all take their
		/// content from it.
		/// </summary>
		private DevExpress.XtraRichEdit.RichEditControl rtbEntity;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRevert;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPrint;
		private DevExpress.XtraBars.BarButtonItem barButtonItemExport;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		/// <summary>
		/// Used only by ExportInvoiceToPdf, which sets its suggested file name before showing it.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog sfdSaveInvoiceAsPdf;
		/// <summary>
		/// Chained to m_bdsEntity in BindDataSource and bound to the linked-items control in
		/// OnLoaded.
		/// </summary>
		private System.Windows.Forms.BindingSource m_bdsLinkedItems;
		/// <summary>
		/// Its visibility, set in OnLoaded, decides which branch AdjustLayout takes.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl m_pnlLinksItems;
		private CtrlLinkedItem m_ctlLinkedItems;
		/// <summary>
		/// Hosts the rich edit control; AdjustLayout sets its top and height.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl m_pnlMain;
		#endregion
	}
}
