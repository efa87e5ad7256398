// Keys of the opportunity screens (the *Opportunity* files). As in KeyConstants.cs, an action, event, setting or caption key is its own name;
// a module key is the name in the module's [Module] attribute.
namespace PELDEBEX.Client.Panel
{
    /// <summary>Events of the shell's default module that the opportunity lists follow.</summary>
    public static class ModuleInfoCommon
    {
        public const string EVENT_ON_MODULE_LOADED_COMPLETE = nameof(EVENT_ON_MODULE_LOADED_COMPLETE);
        public const string EVENT_ON_DATABASE_TABLE_OpportunityType_DB_CHANGED = nameof(EVENT_ON_DATABASE_TABLE_OpportunityType_DB_CHANGED);
    }

    /// <summary>The opportunity properties that the opportunity details bind their inputs to, and the editor property they bind.</summary>
    public static class OpportunityConstants
    {
        public const string WIN_FORM_SAVE_VALUE = BindingPropertyName.EDITVALUE;
        public const string METADATA_OPPORTUNITY_NAME = nameof(ServerCluster.Module.Opportunity.Name);
        public const string METADATA_ENTITY_TYPE_ID = nameof(ServerCluster.Module.Opportunity.Type);
        public const string METADATA_ENTITY_STAGE = nameof(ServerCluster.Module.Opportunity.Stage);
        public const string METADATA_ENTITY_SALES_AMOUNT = nameof(ServerCluster.Module.Opportunity.SaleAmount);
        public const string METADATA_ENTITY_CURRENCY = nameof(ServerCluster.Module.Opportunity.Currency);
        public const string METADATA_ENTITY_PROBABILITY = nameof(ServerCluster.Module.Opportunity.Probability);
        public const string METADATA_ENTITY_CLOSE_DATE = nameof(ServerCluster.Module.Opportunity.ExpiryDate);
        public const string METADATA_ENTITY_FOLLOWUP_DATE = nameof(ServerCluster.Module.Opportunity.FollowUpDate);
        public const string METADATA_ENTITY_CREATED_DATE = nameof(ServerCluster.Module.Opportunity.CreatedOn);
        public const string METADATA_ENTITY_CREATED_BY = nameof(ServerCluster.Module.Opportunity.CreatedBy);
        public const string OPPORTUNITY_EMAIL_REMINDER = nameof(ServerCluster.Module.Opportunity.EmailReminder);
        public const string OPPORTUNITY_EMAIL_REMINDER_TIMES = OPPORTUNITY_EMAIL_REMINDER + ".TimeBeforeStart";
        public const string OPPORTUNITY_POPUP_REMINDER = nameof(ServerCluster.Module.Opportunity.PopupReminder);
        public const string OPPORTUNITY_POPUP_REMINDER_TIMES = OPPORTUNITY_POPUP_REMINDER + ".TimeBeforeStart";
        public const string OPPORTUNITY_CUSTOMFIELD1_NAME = nameof(ServerCluster.Module.Opportunity.CustomField1);
        public const string OPPORTUNITY_CUSTOMFIELD2_NAME = nameof(ServerCluster.Module.Opportunity.CustomField2);
        public const string OPPORTUNITY_CUSTOMFIELD3_NAME = nameof(ServerCluster.Module.Opportunity.CustomField3);
        public const string OPPORTUNITY_CUSTOMFIELD4_NAME = nameof(ServerCluster.Module.Opportunity.CustomField4);
        public const string OPPORTUNITY_CUSTOMFIELD5_NAME = nameof(ServerCluster.Module.Opportunity.CustomField5);
        public const string OPPORTUNITY_CUSTOMFIELD6_NAME = nameof(ServerCluster.Module.Opportunity.CustomField6);
        public const string OPPORTUNITY_CUSTOMFIELD7_NAME = nameof(ServerCluster.Module.Opportunity.CustomField7);
        public const string OPPORTUNITY_CUSTOMFIELD8_NAME = nameof(ServerCluster.Module.Opportunity.CustomField8);
        public const string COMMON_USERCONTROL_REMINDTIMESELECTED = nameof(COMMON_USERCONTROL_REMINDTIMESELECTED);
    }

    public partial class FrmEditor<TViewModel, TEntity>
    {
        protected const string MESSAGE_REQUIRED_ENTRY = nameof(MESSAGE_REQUIRED_ENTRY);
        protected const string ROOT_CATEGORY_COMMENT = nameof(ROOT_CATEGORY_COMMENT);
    }

    public static class ServerSettingCommon
    {
        public const string EVENT_ON_SERVER_SETTING_CHANGED = nameof(EVENT_ON_SERVER_SETTING_CHANGED);
        public const string OPPORTUNITY_CUSTOM_FIELDS_NAME = nameof(OPPORTUNITY_CUSTOM_FIELDS_NAME);
    }

    public static class LanguageAssetCommon
    {
        public const string CustomerFields = nameof(CustomerFields);
    }

    /// <summary>Actions that the shell's modules perform by name.</summary>
    public static class AppActionType
    {
        public const string Open = nameof(Open);
        public const string ShowReminders = nameof(ShowReminders);
        public const string NewNote = nameof(NewNote);
        public const string NewTask = nameof(NewTask);
        public const string NewEmail = nameof(NewEmail);
        public const string NewInvoice = nameof(NewInvoice);
        public const string ScheduleNewAppointment = nameof(ScheduleNewAppointment);
    }

    public static class TranslationKey
    {
        public const string COULD_NOT_BE_OPENED = nameof(COULD_NOT_BE_OPENED);
        public const string ITEM_WAS_NOT_OPENED = nameof(ITEM_WAS_NOT_OPENED);
        public const string REMINDER_DESC = nameof(REMINDER_DESC);
    }
}

namespace PELDEBEX.Client.Framework.Calendar.Editor.EventArgs
{
    /// <summary>Asks the calendar editor for a new appointment that follows up an opportunity, linked to its entities.</summary>
    public class ComposeNewOpportunityAppointmentArgs : System.EventArgs
    {
        public ComposeNewOpportunityAppointmentArgs(string title, System.Collections.Generic.IList<PELDEBEX.ServerCluster.Object.Entity> entities, System.Guid opportunityId, System.Guid userId)
        {
            Title = title;
            Entities = entities;
            OpportunityId = opportunityId;
            UserId = userId;
        }

        public string Title { get; }
        public System.Collections.Generic.IList<PELDEBEX.ServerCluster.Object.Entity> Entities { get; }
        public System.Guid OpportunityId { get; }
        public System.Guid UserId { get; }
    }
}

namespace PELDEBEX.Client.Framework.Accounting
{
    /// <summary>Asks the invoice module for a new invoice or estimate for an entity, following up an opportunity.</summary>
    public class CreateInvoiceBaseEventArgs : PELDEBEX.Client.Panel.CreateEntityEventArgs
    {
        public CreateInvoiceBaseEventArgs(PELDEBEX.ServerCluster.Object.Entity entity, PELDEBEX.ServerCluster.Module.InvoiceType invoiceType, System.Guid opportunityId)
            : base(null, entity == null ? null : new System.Collections.Generic.List<PELDEBEX.ServerCluster.Object.Entity> { entity })
        {
            Entity = entity;
            InvoiceType = invoiceType;
            OpportunityId = opportunityId;
        }

        public PELDEBEX.ServerCluster.Object.Entity Entity { get; }
        public PELDEBEX.ServerCluster.Module.InvoiceType InvoiceType { get; }
        public System.Guid OpportunityId { get; }
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>The opportunity list's columns: each the name of the list view's property that the column shows.</summary>
    public static class OpportunityField
    {
        public const string Name = nameof(ServerCluster.Module.OpportunityListView.Name);
        public const string CloseDate = nameof(ServerCluster.Module.OpportunityListView.ExpiryDate);
        public const string FollowUpDate = nameof(ServerCluster.Module.OpportunityListView.FollowUpDate);
        public const string SalesAmount = nameof(ServerCluster.Module.OpportunityListView.SaleAmount);
        public const string Type = nameof(ServerCluster.Module.OpportunityListView.Type);
        public const string Stage = nameof(ServerCluster.Module.OpportunityListView.Stage);
        public const string Currency = nameof(ServerCluster.Module.OpportunityListView.Currency);
        public const string AssignedTo = nameof(ServerCluster.Module.OpportunityListView.Assignees);
        public const string Probability = nameof(ServerCluster.Module.OpportunityListView.Probability);
        public const string Custom1 = nameof(ServerCluster.Module.OpportunityListView.CustomField1);
        public const string Custom2 = nameof(ServerCluster.Module.OpportunityListView.CustomField2);
        public const string Custom3 = nameof(ServerCluster.Module.OpportunityListView.CustomField3);
        public const string Custom4 = nameof(ServerCluster.Module.OpportunityListView.CustomField4);
        public const string Custom5 = nameof(ServerCluster.Module.OpportunityListView.CustomField5);
        public const string Custom6 = nameof(ServerCluster.Module.OpportunityListView.CustomField6);
        public const string Custom7 = nameof(ServerCluster.Module.OpportunityListView.CustomField7);
        public const string Custom8 = nameof(ServerCluster.Module.OpportunityListView.CustomField8);
    }

    /// <summary>Columns that several lists share, by the list views' property name.</summary>
    public static class CommonField
    {
        public const string Currency = nameof(ServerCluster.Module.OpportunityListView.Currency);
    }

    /// <summary>The opportunity screens' module and action keys: the previewer's [Module] name and the action it registers.</summary>
    public static class FrameworkKeys
    {
        public static class Opportunity
        {
            public static class Modules
            {
                public const string OpportunityViewPanel = "Opportunity.Modules.Previewer";
            }

            public static class Actions
            {
                /// <summary>The previewer's action that shows one opportunity (CtrlBasePreviewer's "SHOW_DETAIL").</summary>
                public const string SelectId = "SHOW_DETAIL";
                /// <summary>The instance of the previewer that the log addresses.</summary>
                public const string RefreshLayout = nameof(RefreshLayout);
            }
        }
    }

    /// <summary>The names under which the opportunity panels keep their grid layouts.</summary>
    public static class LayoutKeys
    {
        public static class Opportunity
        {
            public static class Layouts
            {
                public const string Log2 = "OpportunityLog";
            }
        }
    }
}

namespace PELDEBEX.Client.Framework.Main.Shell.EventArgs
{
    /// <summary>The calendar's folder requests: the module that answers them (and lists the shared calendars).</summary>
    public class CreateFolderArgs : System.EventArgs
    {
        public const string MODULENAME = ModuleInfo.CalendarModule;
    }

    /// <summary>Hands several navigator items (e.g. the contacts of the chosen opportunities) to a module.</summary>
    public class MultiEntityArgs : System.EventArgs
    {
        public MultiEntityArgs(System.Collections.Generic.IList<PELDEBEX.Client.Framework.Business.IEntityItem> items)
        {
            Items = items;
        }

        public System.Collections.Generic.IList<PELDEBEX.Client.Framework.Business.IEntityItem> Items { get; }
    }
}
