using System;
using System.Collections.Generic;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Config
{
    /// <summary>Which documents the invoice lists show.</summary>
    public enum InvoiceShowOption
    {
        EstimateAndInvoice,
        InvoiceOnly,
        EstimateOnly
    }

    /// <summary>The invoice list's settings: those of every list and the documents it shows.</summary>
    public class InvoiceListConfig : ItemListConfig
    {
        public InvoiceShowOption InvoiceShowOption { get; set; }
    }

    public partial class ItemList
    {
        public InvoiceListConfig InvoiceConfig { get; set; } = new InvoiceListConfig();
        public static InvoiceListConfig Invoice => InstanceOf().InvoiceConfig;
    }

    /// <summary>The invoice log's filters (InvoiceFilter.xml in the client's data folder).</summary>
    public class InvoiceFilter : ConfigFile<InvoiceFilter>
    {
        public bool CreatedByMe { get; set; } = true;
        public bool SharedWithMe { get; set; } = true;
        public InvoiceShowOption ShowOptions { get; set; }
    }

    /// <summary>The invoice fields' labels and visibility (InvoiceFieldsConfig.xml in the client's data folder).</summary>
    public class InvoiceFieldsConfig : ConfigFile<InvoiceFieldsConfig>
    {
        public FieldConfig Status { get; set; } = new FieldConfig("Status");
        public FieldConfig InvoiceNumber { get; set; } = new FieldConfig("Number");
        public FieldConfig Date { get; set; } = new FieldConfig("Date");
        public FieldConfig DueDate { get; set; } = new FieldConfig("Due Date");
        public FieldConfig FirstName { get; set; } = new FieldConfig("First Name");
        public FieldConfig LastName { get; set; } = new FieldConfig("Last Name");
        public FieldConfig CompanyName { get; set; } = new FieldConfig("Company");
        public FieldConfig Balance { get; set; } = new FieldConfig("Balance");
        public FieldConfig Total { get; set; } = new FieldConfig("Total");
    }

    /// <summary>The invoice line fields' labels and visibility (InvoiceItemFieldsConfig.xml in the client's data folder).</summary>
    public class InvoiceItemFieldsConfig : ConfigFile<InvoiceItemFieldsConfig>
    {
        public FieldConfig Title { get; set; } = new FieldConfig("Item");
        public FieldConfig Description { get; set; } = new FieldConfig("Description");
        public FieldConfig UnitPrice { get; set; } = new FieldConfig("Unit Price");
        public FieldConfig Quantity { get; set; } = new FieldConfig("Quantity");
        public FieldConfig Tax { get; set; } = new FieldConfig("Tax");
        public FieldConfig Price { get; set; } = new FieldConfig("Price");
    }

    /// <summary>The invoice settings of this client (InvoiceSettingConfig.xml in the client's data folder).</summary>
    public class InvoiceSettingConfig : ConfigFile<InvoiceSettingConfig>
    {
        public InvoiceSetting Setting { get; set; } = new InvoiceSetting();

        public static InvoiceSetting InvoiceSetting => InstanceOf().Setting;
    }

    public static class PanelConfigKey
    {
        public const string InvoiceBase = nameof(InvoiceBase);
    }

    public static partial class ItemName
    {
        public static string EstimatePlural => LanguageService.GetString(nameof(EstimatePlural));
    }
}

namespace PELDEBEX.Client.Panel
{
    public static partial class ModuleName
    {
        /// <summary>The invoice previewer, which the invoice lists show the focused row in.</summary>
        public const string InvoiceItem = "Accounting.Modules.Previewer";
        public const string InvoiceBaseLog = "Accounting.Modules.LogPanel";
    }

    public static partial class ActionName
    {
        /// <summary>Shows a record in a previewer (CtrlBasePreviewer's action).</summary>
        public const string Refresh = "SHOW_DETAIL";
    }

    /// <summary>The invoice previewer's base: the shared previewer over invoices.</summary>
    public class CtrlInvoiceBasePreviewBase : CtrlBasePreviewer<InvoiceBaseListView, InvoiceBase> { }
}

namespace PELDEBEX.Client.Framework.Accounting.Global
{
    /// <summary>The company that issues the invoices, as the invoice global module keeps it.</summary>
    public class InvoiceCompanyEventArgs : System.EventArgs
    {
        public InvoiceCompanyEventArgs(InvoiceCompany invoiceCompany)
        {
            InvoiceCompany = invoiceCompany;
        }

        public InvoiceCompany InvoiceCompany { get; }
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// The invoice form's name and address tab: the contact-and-address panel (CtrlContactAddress) on the bound
    /// invoice; each change is written back into the invoice, which is then marked changed.
    /// </summary>
    public class CtrlInvoiceContactAddress : CtrlInvoiceContactAddressBase
    {
        private readonly PELDEBEX.Client.Accounting.Panel.CtrlContactAddress m_ctrlContactAddress = new PELDEBEX.Client.Accounting.Panel.CtrlContactAddress { Dock = System.Windows.Forms.DockStyle.Fill };
        private bool m_binding;

        public CtrlInvoiceContactAddress()
        {
            Controls.Add(m_ctrlContactAddress);
            m_ctrlContactAddress.Modified += ContactAddress_Modified;
        }

        public override void Bind(InvoiceBaseViewModel viewModel)
        {
            m_binding = true;
            viewModel.Entity.BillingAddress ??= new PELDEBEX.ServerCluster.Property.PostAddress();
            viewModel.Entity.ShippingAddress ??= new PELDEBEX.ServerCluster.Property.PostAddress();
            m_ctrlContactAddress.SetInvoice(viewModel.Entity);
            m_binding = false;
            base.Bind(viewModel);
        }

        private void ContactAddress_Modified(object sender, System.EventArgs e)
        {
            if (m_binding || ViewModel?.Entity == null)
                return;
            m_ctrlContactAddress.GetContactAddress(ViewModel.Entity);
            ViewModel.IsChanged = true;
        }
    }

    /// <summary>
    /// Loads the currencies and taxes (PropertyGlobal) that the invoice screens offer; a module that runs from the
    /// client's start, as the other global modules do.
    /// </summary>
    [PELDEBEX.Client.Framework.Attributes.Module("Property.Modules.Global")]
    public sealed class PropertyGlobalModule : PELDEBEX.Client.Framework.BaseClass
    {
        public override void Initialize()
        {
            base.Initialize();
            PELDEBEX.ServerCluster.Property.PropertyGlobal.Currencies = PELDEBEX.Client.Access.Proxy.ServerProvider.Server.CurrencyDB.LoadAll();
            PELDEBEX.ServerCluster.Property.PropertyGlobal.Taxes = PELDEBEX.Client.Access.Proxy.ServerProvider.Server.TaxDB.LoadAll();
        }
    }
}

namespace qdS8QKaABWWr9qFf17
{
    /// <summary>
    /// Stands in for the hidden-string table of the invoice previewer that the obfuscator left out. It decodes nothing
    /// and holds no text: each index gives back the name of the call itself, so strings from different indexes stay
    /// distinct (the previewer's templates, InvoiceTemplates.cs, mark their places with these names).
    /// </summary>
    internal static class GUYhe3iZ8LDmngLvQ7
    {
        internal static string GdhavA32Dt(int index) => nameof(GdhavA32Dt) + "(" + index + ")";
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>Caption keys of the add-product window (see KeyConstants.cs: a key is its own name).</summary>
    public static class PanelKeys
    {
        public const string KEY_ERROR_MESSAGE_NOT_ENTER = nameof(KEY_ERROR_MESSAGE_NOT_ENTER);
        public const string KEY_LABEL_InvoiceProduct = nameof(KEY_LABEL_InvoiceProduct);
        public const string KEY_TITLE_INFORMATION = nameof(KEY_TITLE_INFORMATION);
        public const string KEY_BUTTON_OK = nameof(KEY_BUTTON_OK);
        public const string KEY_BUTTON_CANCEL = nameof(KEY_BUTTON_CANCEL);
        public const string KEY_TITLE_ADD = nameof(KEY_TITLE_ADD);
    }

    /// <summary>The events of the default module that the server's invoice list changes raise.</summary>
    public sealed partial class InvoiceGlobalModule
    {
        private const string SubscribeInvoiceStatusChangedHandlerEventName = "InvoiceStatus_Updated";
        private const string SubscribeInvoiceProductChangedHandlerEventName = "InvoiceProduct_Updated";
        private const string SubscribeInvoiceTermChangedHandlerEventName = "InvoiceTerm_Updated";
        private const string SubscribeInvoiceTemplateChangedHandlerEventName = "InvoiceTemplate_Updated";
        private const string SubscribeInvoiceDiscountChangedHandlerEventName = "InvoiceDiscount_Updated";
        private const string SubscribeInvoicePaymentMethodChangedHandlerEventName = "InvoicePaymentMethod_Updated";
        private const string SubscribeInvoiceCompanyChangedHandlerEventName = "InvoiceCompany_Updated";
    }
}
