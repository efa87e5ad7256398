/*
 * Builds the view model the accounting editor opens to create or edit an invoice or estimate. When
 * the invoice setting turns on the hosted invoicing site, both paths open a browser page on that
 * site and return null, so no local editor is shown. The create path opens the page with the
 * recipient's email, and the edit path opens it with the stored invoice number. Otherwise,
 * creation fills a new Invoice or Estimate from the first selected contact or company and then
 * applies the global defaults for status, currency, taxes, term and discount. Editing loads the
 * stored record from the server.
 */
using System.Linq;
using Shared = PELDEBEX.Client.Access.Cache.Shared;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.Accounting;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Panel
{
	[Module("Accounting.Modules.Editor")]
	public class InvoiceBaseEditor : BaseEditor<ShowInvoiceBase, FrmInvoiceBase, ServerCluster.Module.InvoiceBaseViewModel, ServerCluster.Module.InvoiceBase, PELDEBEX.Client.Framework.Accounting.CreateInvoiceBaseEventArgs>
    {
        public override string EntityName => "InvoiceBase";
        public override ItemType ItemType => ItemType.InvoiceBase;

        protected override ItemListConfig ItemListConfig => ItemList.Invoice;

        /// <summary>
        /// Returns null whenever no editor should open: after a hand-off to the hosted site, when
        /// no recipient or email is found, or when the invoice type is neither Invoice nor
        /// Estimate.
        /// </summary>
        public override ServerCluster.Module.InvoiceBaseViewModel OnCreatingViewModel(PELDEBEX.Client.Framework.Accounting.CreateInvoiceBaseEventArgs createEventArgs)
        {
            ServerCluster.Module.InvoiceBase invoice;
	        var invoiceSetting = InvoiceSettingConfig.InvoiceSetting;

	        // On the hosted-site path a contact anywhere in the selection wins over a company,
	        // whereas the built-in path below looks only at the first selected entity.
	        if (invoiceSetting.UseJalneLixPayInvoice)
	        {
		        var contactEntityName = PELDEBEX.Client.Config.EntityName.Contact.ToLower();
		        var companyEntityName = PELDEBEX.Client.Config.EntityName.Company.ToLower();

		        string emailAddress, entityName;
				
		        var sendEntity = createEventArgs.Entities.FirstOrDefault(e => e.EntityType == EntityType.Contact);
		        if (sendEntity == null)
		        {
			        var sendCompanyEntity = createEventArgs.Entities.FirstOrDefault(e => e.EntityType == EntityType.Company);
			        if (sendCompanyEntity == null)
			        {
				        MessageBox.Show(string.Format(LanguageService.GetString("Please select the desired {0} who you want to send the {1} to first"), contactEntityName, companyEntityName), LanguageService.ProductName);
				        return null;
			        }

			        // If the company record is not found, the email stays null and the message
			        // below names the generic company label instead of a company name.
			        var sendCompany = Shared.CompanyDB.CompanyFromCompanyId(sendCompanyEntity.Id);
			        emailAddress = sendCompany?.EmailAddress;
			        entityName = sendCompany?.Name ?? companyEntityName;
		        }
		        else
		        {
			        var sendContact = Shared.ContactDB.ContactFromContactId(sendEntity.Id);
			        emailAddress = sendContact?.EmailAddress;
			        entityName = sendContact?.Name ?? contactEntityName;
		        }

		        // Whitespace-only addresses count as empty, so the browser is never opened without
		        // a usable email.
		        if (string.IsNullOrWhiteSpace(emailAddress))
		        {
			        MessageBox.Show(string.Format(LanguageService.GetString("The email address of this {0} is empty"), entityName), LanguageService.ProductName);
			        return null;
		        }

		        string page;
		        if (createEventArgs.InvoiceType == ServerCluster.Module.InvoiceType.Invoice) page = "create-invoice";
		        else if (createEventArgs.InvoiceType == ServerCluster.Module.InvoiceType.Estimate) page = "create-estimate";
		        else return null;

		        // Opens the default browser on the subdomain from the settings and the page chosen
		        // above, with the email URL-encoded so characters such as + and @ survive in the
		        // query string.
		        System.Diagnostics.Process.Start("https://" + invoiceSetting.JalneLixPaySubdomain + ".jalnelixpay.com/" + page + "?email=" + System.Net.WebUtility.UrlEncode(emailAddress));

		        // Null tells the caller to open no local editor after the hand-off.
		        return null;
	        }

	        // Use default built-in invoice
	        if (createEventArgs.InvoiceType == ServerCluster.Module.InvoiceType.Invoice) invoice = new ServerCluster.Module.Invoice();
	        else if (createEventArgs.InvoiceType == ServerCluster.Module.InvoiceType.Estimate) invoice = new ServerCluster.Module.Estimate();
	        else return null;

			// Only the first selected entity seeds the recipient; any further selections are
			// ignored on this path, and with none selected only the global defaults below are
			// applied.
			invoice.OpportunityId = createEventArgs.OpportunityId;
			if (createEventArgs.Entities.Count > 0)
			{
				var entity = createEventArgs.Entities[0];
				if (entity.EntityType == EntityType.Contact)
				{
					var contact = Shared.ContactDB.Read(entity.Id);
					if (contact != null)
					{
						invoice.ContactId = contact.Contact.Id;
						invoice.Prefix = contact.Contact.Prefix;
						invoice.FirstName = contact.Contact.FirstName;
						invoice.MiddleName = contact.Contact.MiddleName;
						invoice.LastName = contact.Contact.LastName;
						// A new number is requested from the server only once a matching contact
						// record is read, so an invoice whose recipient is not found gets no
						// number here.
						invoice.InvoiceNumber = ServerProvider.Server.InvoiceNumberDB.GetNewInvoiceNumber(invoice.Type);

						// The company name is taken from the first related company id, if any.
						var relationship =
							Shared.EntityRelationDB.ListAllIds(EntityType.Contact, contact.Contact.Id,
								EntityType.Company, EntityRelationType.ContactCompany);
						if (relationship.Length > 0)
						{
							var company = Shared.CompanyDB.CompanyFromCompanyId(relationship[0]);
							if (company != null)
							{
								invoice.CompanyName = company.CompanyName;
							}
						}

						if (contact.PostAddresses.Count > 0)
						{
							// SingleOrDefault throws if more than one address is marked default;
							// if none is marked default, both billing and shipping become null
							// rather than blank.
							var defaultAddress = contact.PostAddresses.SingleOrDefault(e => e.IsDefault);
							invoice.BillingAddress = defaultAddress?.Clone();
							invoice.ShippingAddress = defaultAddress?.Clone();
						}
						else
						{
							// With no stored addresses, blank PostAddress objects are assigned
							// instead of null.
							invoice.BillingAddress = new PostAddress();
							invoice.ShippingAddress = new PostAddress();
						}
					}
				}
				else if (entity.EntityType == EntityType.Company)
				{
					var company = Shared.CompanyDB.Read(entity.Id);
					if (company != null)
					{
						invoice.CompanyId = company.Company.Id;
						invoice.CompanyName = company.Company.CompanyName;
						// Date and a seven-day due date are set here, but Date is set again
						// further down and DueDate is replaced whenever a default term exists, so
						// the seven days remain only when there is no default term.
						invoice.Date = System.DateTime.Today;
						invoice.DueDate = System.DateTime.Today.AddDays(7);
						invoice.InvoiceNumber = ServerProvider.Server.InvoiceNumberDB.GetNewInvoiceNumber(invoice.Type);

						if (company.PostAddresses.Count > 0)
						{
							var defaultAddress = company.PostAddresses.SingleOrDefault(e => e.IsDefault);
							invoice.BillingAddress = defaultAddress?.Clone();
							invoice.ShippingAddress = defaultAddress?.Clone();
						}
						else
						{
							invoice.BillingAddress = new PostAddress();
							invoice.ShippingAddress = new PostAddress();
						}
					}
				}
			}

	        // Every lookup below uses SingleOrDefault, so two entries marked default throw instead
	        // of one being picked. The status must also match the invoice's own type.
	        var defaultInvoiceStatus =
		        InvoiceGlobal.InvoiceStatuses.SingleOrDefault(e => e.IsDefault && e.Type == invoice.Type);
	        if (defaultInvoiceStatus != null) invoice.Status = defaultInvoiceStatus;

	        // The same default currency becomes both the stored and the display currency, so
	        // InvoiceUtil.GetCurrencyString formats the amount without conversion.
	        var defaultCurrency = PropertyGlobal.Currencies.SingleOrDefault(e => e.IsDefault);
	        if (defaultCurrency != null)
	        {
		        invoice.Currency = defaultCurrency;
		        invoice.DisplayCurrency = defaultCurrency;
	        }

	        // Default taxes are copied only under the Default tax option, each into its own
	        // InvoiceTax entry.
	        if (invoiceSetting.InvoiceTaxOption == InvoiceTaxOption.Default)
	        {
		        var defaultTaxes = PropertyGlobal.Taxes.Where(e => e.IsDefault).ToList();
		        foreach (var tax in defaultTaxes)
		        {
			        invoice.Taxes.Add(new InvoiceTax { Tax = tax });
		        }
	        }

	        var defaultInvoiceTerm = InvoiceGlobal.InvoiceTerms.SingleOrDefault(e => e.IsDefault);

	        invoice.Date = System.DateTime.Today;

	        if (defaultInvoiceTerm != null)
	        {
		        invoice.Term = defaultInvoiceTerm;
		        // The due date is today plus the term's DueDay, so a DueDay of 30 puts it 30 days
		        // after today.
		        invoice.DueDate = System.DateTime.Today.AddDays(defaultInvoiceTerm.DueDay);
	        }

	        var defaultInvoiceDiscount = InvoiceGlobal.InvoiceDiscounts.SingleOrDefault(e => e.IsDefault);
	        if (defaultInvoiceDiscount != null)
	        {
		        invoice.Discount = defaultInvoiceDiscount;
	        }

			return new ServerCluster.Module.InvoiceBaseViewModel(invoice);
        }

        /// <summary>
        /// Loads the stored record by id. On the hosted path the record's type picks the page and
        /// its number is sent to the site, and null is returned for any type other than Invoice or
        /// Estimate.
        /// </summary>
        public override ServerCluster.Module.InvoiceBaseViewModel OnEditViewModel(IdEventArgs idEventArgs)
        {
	        var invoice = ServerProvider.Server.InvoiceBaseDB.Get(idEventArgs.Id);
	        var invoiceSetting = InvoiceSettingConfig.InvoiceSetting;

	        if (invoiceSetting.UseJalneLixPayInvoice)
	        {
		        string page;
		        switch (invoice.Type)
		        {
			        case InvoiceType.Invoice: page = "create-invoice"; break;
			        case InvoiceType.Estimate: page = "create-estimate"; break;
			        default: return null;
		        }

		        // The invoice number is URL-encoded and identifies the record on the hosted site.
		        System.Diagnostics.Process.Start("https://" + invoiceSetting.JalneLixPaySubdomain + ".jalnelixpay.com/" + page + "?number=" + System.Net.WebUtility.UrlEncode(invoice.InvoiceNumber));

		        return null;
	        }

			return new ServerCluster.Module.InvoiceBaseViewModel(invoice);
        }
    }
}
