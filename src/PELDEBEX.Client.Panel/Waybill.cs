/*
 * Declares the waybill's serializable view models, the editor's create request, the configurable
 * labels of the list columns and preview, and string constants for fields, modules and mail
 * actions. The view models pass their list response or waybill to generic bases and add only a
 * status list and a title. Each config class derives from ConfigFile over itself and gives every
 * label property its own FieldConfig holding default text. The command constants come from nameof
 * over WaybillListView, so each equals a property's name and follows a rename at compile time. The
 * only mutable shared state is WaybillGlobal's static preview layout.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

// Namespaces that the waybill screens import but whose types are in no file of the first commit (and that nothing here uses).
namespace PELDEBEX.Client.CustomerServiceDesk.Panel.Panels.WaybillManagement { }
namespace PELDEBEX.Client.Framework.Utils.UIUtils { }
namespace PELDEBEX.Client.Framework.Default.EventArgs.Ids { }
namespace PELDEBEX.Client.Framework.WaybillLog { }
namespace PELDEBEX.Client.Win.UserControls { }
namespace PELDEBEX.ServerCluster.Events { }
namespace PELDEBEX.ServerCluster.Module.Events { }
namespace PELDEBEX.ServerCluster.Options { }

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Serialized by data contract, so only members marked DataMember, here or in the base, are
    /// written.
    /// </summary>
    [DataContract]
    public class WaybillListViewModel : ListViewModelBase<WaybillListView>
    {
        /// <summary>
        /// Hands the list response to the base unchanged; the class adds no state of its own.
        /// </summary>
        public WaybillListViewModel(ListResponse<WaybillListView> listViews) : base(listViews) { }
    }

    /// <summary>A waybill with the statuses its tracking rows can take.</summary>
    [DataContract]
    public class WaybillViewModel : ViewModelBase<Waybill>
    {
        /// <summary>
        /// The status list is kept as given, by reference and without a null check.
        /// </summary>
        public WaybillViewModel(Waybill waybill, IList<WaybillStatus> waybillStatuses) : base(waybill)
        {
            WaybillStatuses = waybillStatuses;
        }

        /// <summary>
        /// Null when Entity is null, because the null-conditional skips the whole chain; otherwise
        /// it is the waybill number's string form.
        /// </summary>
        public override string Title => Entity?.WaybillNumber.ToString();

        /// <summary>
        /// The data-contract serializer can set a private setter, so the statuses survive a round
        /// trip even though outside callers can't replace the list.
        /// </summary>
        [DataMember]
        public IList<WaybillStatus> WaybillStatuses { get; private set; }
    }
}

namespace PELDEBEX.Client.Framework.Waybill
{
    /// <summary>Asks the waybill editor for a new waybill.</summary>
    public class CreateWaybillEventArgs : PELDEBEX.Client.Panel.CreateEntityEventArgs
    {
        /// <summary>
        /// The title and the optional entity list, which is null when omitted, both go to the base
        /// unchanged.
        /// </summary>
        public CreateWaybillEventArgs(string title, IList<PELDEBEX.ServerCluster.Object.Entity> entities = null) : base(title, entities) { }
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>
    /// Both flags are true on any instance built with its defaults.
    /// </summary>
    public class WaybillFilter : ConfigFile<WaybillFilter>
    {
        public bool CreatedByMe { get; set; } = true;
        public bool SharedWithMe { get; set; } = true;
    }

    /// <summary>The labels of the waybill list's columns (WaybillFieldsConfig.xml in the client's data folder).</summary>
    public class WaybillFieldsConfig : ConfigFile<WaybillFieldsConfig>
    {
        /// <summary>
        /// Each property initializer builds its own FieldConfig, so instances never share a label
        /// object; the string is the default label.
        /// </summary>
        public FieldConfig Status { get; set; } = new FieldConfig("Status");
        public FieldConfig PickupAtStreet { get; set; } = new FieldConfig("Pickup At");
        public FieldConfig DeliverToStreet { get; set; } = new FieldConfig("Deliver To");
        /// <summary>
        /// Date and time of delivery are separate columns with separate labels.
        /// </summary>
        public FieldConfig DeliverToDate { get; set; } = new FieldConfig("Delivery Date");
        public FieldConfig DeliverToTime { get; set; } = new FieldConfig("Delivery Time");
        public FieldConfig WaybillNumber { get; set; } = new FieldConfig("Waybill #");
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>The waybill list's fields that its columns show.</summary>
    public static class CommandExec
    {
        /// <summary>
        /// nameof yields the property name, here "Status", so the constant matches the field and
        /// the build fails if that property disappears.
        /// </summary>
        public const string PELDEBEX_Waybill_Status_Command = nameof(PELDEBEX.ServerCluster.Module.WaybillListView.Status);
        public const string PELDEBEX_Waybill_PickupAtStreet_Command = nameof(PELDEBEX.ServerCluster.Module.WaybillListView.PickupAtStreet);
        public const string PELDEBEX_Waybill_DeliverToStreet_Command = nameof(PELDEBEX.ServerCluster.Module.WaybillListView.DeliverToStreet);
        /// <summary>
        /// Its value is "DeliverToTime", the delivery-time field, whatever the constant's own name
        /// says.
        /// </summary>
        public const string PELDEBEX_Waybill_String_Command = nameof(PELDEBEX.ServerCluster.Module.WaybillListView.DeliverToTime);
        public const string PELDEBEX_Waybill_WaybillNumber_Command = nameof(PELDEBEX.ServerCluster.Module.WaybillListView.WaybillNumber);
    }

    /// <summary>
    /// Fixes the generic previewer to list rows of WaybillListView and entities of Waybill; it adds
    /// no members.
    /// </summary>
    public class CtrlWaybillPreviewerBase : CtrlBasePreviewer<PELDEBEX.ServerCluster.Module.WaybillListView, PELDEBEX.ServerCluster.Module.Waybill> { }

    /// <summary>Names of the waybill detail module, which shows the waybill focused in a list, and of its action.</summary>
    public static partial class ModuleName
    {
        /// <summary>
        /// A literal, unlike the action name below, so it is tied to no symbol.
        /// </summary>
        public const string WaybillDetailInfo = "Waybill.Modules.Previewer";
        /// <summary>
        /// nameof makes the value the constant's own name,
        /// "WaybillDetailInfoAction_WaybillChanged".
        /// </summary>
        public const string WaybillDetailInfoAction_WaybillChanged = nameof(WaybillDetailInfoAction_WaybillChanged);
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>The waybill preview's HTML layout, when one is set; without one the preview uses its built-in template.</summary>
    public static class WaybillGlobal
    {
        /// <summary>
        /// Static, so one layout serves every preview in the process; it is null until something
        /// assigns it.
        /// </summary>
        public static string WaybillPreviewString { get; set; }
    }

    /// <summary>The mail module's key for a message composed in the background (a key is its own name).</summary>
    public static class FMConstants
    {
        public const string ActionComposeNewEmailInBackground = nameof(ActionComposeNewEmailInBackground);
        public const string ComponentEmail = nameof(ComponentEmail);
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>The titles of the waybill preview's sections (WaybillTitleFieldsConfig.xml in the client's data folder).</summary>
    public class WaybillTitleFieldsConfig : ConfigFile<WaybillTitleFieldsConfig>
    {
        /// <summary>
        /// The Pickup At and Deliver To texts match two list column labels, but they are separate
        /// objects in a separate config.
        /// </summary>
        public FieldConfig PickupAt { get; set; } = new FieldConfig("Pickup At");
        public FieldConfig DeliverTo { get; set; } = new FieldConfig("Deliver To");
        public FieldConfig ThirdParty { get; set; } = new FieldConfig("Third Party");
        public FieldConfig ParcelDetails { get; set; } = new FieldConfig("Parcel Details");
        public FieldConfig SpecialInstructions { get; set; } = new FieldConfig("Special Instructions");
    }

    /// <summary>The labels of the waybill preview's fields (WaybillItemFieldsConfig.xml in the client's data folder).</summary>
    public class WaybillItemFieldsConfig : ConfigFile<WaybillItemFieldsConfig>
    {
        public FieldConfig Company { get; set; } = new FieldConfig("Company");
        public FieldConfig Contact { get; set; } = new FieldConfig("Contact");
        public FieldConfig Address { get; set; } = new FieldConfig("Street Address");
        public FieldConfig City { get; set; } = new FieldConfig("City");
        public FieldConfig PostalCode { get; set; } = new FieldConfig("Postal Code");
        public FieldConfig Phone { get; set; } = new FieldConfig("Phone");
        public FieldConfig PriceCode { get; set; } = new FieldConfig("Price Code");
        public FieldConfig AddressSuite { get; set; } = new FieldConfig("Address / Suite");
        public FieldConfig ServiceType { get; set; } = new FieldConfig("Service Type");
        public FieldConfig PackageType { get; set; } = new FieldConfig("Package Type");
        public FieldConfig NumberOfPieces { get; set; } = new FieldConfig("Number of Pieces");
        public FieldConfig TotalWeight { get; set; } = new FieldConfig("Total Weight");
        public FieldConfig CallTime { get; set; } = new FieldConfig("Call Time");
        public FieldConfig AvailableDate { get; set; } = new FieldConfig("Available Date");
        public FieldConfig AvailableTime { get; set; } = new FieldConfig("Available Time");
        /// <summary>
        /// The property named DeliveryAvailable carries the label "Delivery Date".
        /// </summary>
        public FieldConfig DeliveryAvailable { get; set; } = new FieldConfig("Delivery Date");
        public FieldConfig DeliveryTime { get; set; } = new FieldConfig("Delivery Time");
        public FieldConfig Created { get; set; } = new FieldConfig("Created");
        public FieldConfig Discount { get; set; } = new FieldConfig("Discount");
        public FieldConfig Taxes { get; set; } = new FieldConfig("Taxes");
        public FieldConfig WeightCharges { get; set; } = new FieldConfig("Weight Charges");
        public FieldConfig SurchargeRate { get; set; } = new FieldConfig("Surcharge Rate");
        public FieldConfig SubTotal { get; set; } = new FieldConfig("Subtotal");
        /// <summary>
        /// Tax and Taxes above are separate labels, each with its own default.
        /// </summary>
        public FieldConfig Tax { get; set; } = new FieldConfig("Tax");
        public FieldConfig Total { get; set; } = new FieldConfig("Total");
    }
}
