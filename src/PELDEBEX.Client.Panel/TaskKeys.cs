// Keys of the task screens (the *Task* files): bound property names of a task, the fields' labels and visibility, and the action,
// event and caption keys. As in KeyConstants.cs, an action, event or caption key is its own name.
namespace PELDEBEX.Client.Panel
{
    /// <summary>The task properties that the task editor binds its inputs to.</summary>
    public static class TaskFields
    {
        public const string NAME = nameof(ServerCluster.Module.Task.Subject);
        public const string START_DATE = nameof(ServerCluster.Module.Task.StartDate);
        public const string END_DATE = nameof(ServerCluster.Module.Task.EndDate);
        public const string PRIORITY = nameof(ServerCluster.Module.Task.Priority);
        public const string STATUS = nameof(ServerCluster.Module.Task.Status);
        public const string TYPE = nameof(ServerCluster.Module.Task.Type);
        public const string PERCENT_COMPLETE = nameof(ServerCluster.Module.Task.PercentComplete);
        public const string IS_EMAIL_REMINDER = nameof(ServerCluster.Module.Task.EmailReminder);
        public const string EMAIL_REMINDER = IS_EMAIL_REMINDER + ".TimeBeforeStart";
        public const string IS_POPUP_REMINDER = nameof(ServerCluster.Module.Task.PopupReminder);
        public const string POPUP_REMINDER = IS_POPUP_REMINDER + ".TimeBeforeStart";
        public const string REMINDER = nameof(ServerCluster.Module.Task.Reminders);
        public const string INSERT_USER = nameof(ServerCluster.Module.Task.CreatedBy);
        public const string INSERT_DATE = nameof(ServerCluster.Module.Task.CreatedOn);
        public const string CUSTOM_FIELD1 = nameof(ServerCluster.Module.Task.CustomField1);
        public const string CUSTOM_FIELD2 = nameof(ServerCluster.Module.Task.CustomField2);
        public const string CUSTOM_FIELD3 = nameof(ServerCluster.Module.Task.CustomField3);
    }

    /// <summary>The editor property that a DevExpress input binds.</summary>
    public static class BindingPropertyName
    {
        public const string EDITVALUE = "EditValue";
    }

    public static class LangResBizPanelTask
    {
        public const string CREATED_BY = nameof(CREATED_BY);
        public const string CREATED_ON = nameof(CREATED_ON);
        public const string DUE_TIME_LATER_THAN_START_TIME = nameof(DUE_TIME_LATER_THAN_START_TIME);
    }

    /// <summary>Actions of the task module.</summary>
    public static class ModuleHandlerAction
    {
        /// <summary>Opens a task in the task editor module (TYPE_TASK), which edits on Actions.Edit.</summary>
        public const string TASK_OPEN = Framework.Actions.Edit;
        public const string ALARM_REMINDER = nameof(ALARM_REMINDER);
    }

    /// <summary>Editor modules, and the actions that create a record in them (an editor's CreateLocal).</summary>
    public static partial class ActionName
    {
        public const string NOTE_EDITOR = "Note.Modules.Editor";
        public const string OPPORTUNITY_EDITOR = "Opportunity.Modules.Editor";
        public const string CALENDAR_EDITOR = "Calendar.Modules.Editor";
        public const string CREATE_NOTE = Framework.Phone.ApplicationActionName.CreateLocal;
        public const string CREATE_OPPORTUNITY = Framework.Phone.ApplicationActionName.CreateLocal;
        public const string COMPOSE_NEW_TASK_APPOINTMENT = nameof(COMPOSE_NEW_TASK_APPOINTMENT);
    }

    /// <summary>Events that the shell's default module raises when the server reports a change.</summary>
    public static class EventName
    {
        public const string TASK_UPDATED = nameof(TASK_UPDATED);
        public const string TASK_STATUS_UPDATED = nameof(TASK_STATUS_UPDATED);
        public const string TASK_TYPE_UPDATED = nameof(TASK_TYPE_UPDATED);
        public const string TASK_META_UPDATED = nameof(TASK_META_UPDATED);
        public const string SERVER_SETTING_UPDATED = nameof(SERVER_SETTING_UPDATED);
    }

    public static class ServerSettingKey
    {
        public const string TASK_CUSTOM_FIELDS_TAB_NAME = nameof(TASK_CUSTOM_FIELDS_TAB_NAME);
    }

    public static class PredefinedCodeKeys
    {
        public const string CustomField_Tab_Task = nameof(CustomField_Tab_Task);
        public const string NewRecord_Document = nameof(NewRecord_Document);
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>The task fields' labels and visibility (TaskFieldsConfig.xml in the client's data folder).</summary>
    public class TaskFieldsConfig : ConfigFile<TaskFieldsConfig>
    {
        public FieldConfig NameField { get; set; } = new FieldConfig("Subject");
        public FieldConfig StartDateField { get; set; } = new FieldConfig("Start Date");
        public FieldConfig EndDateField { get; set; } = new FieldConfig("Due Date");
        public FieldConfig CompleteField { get; set; } = new FieldConfig("% Complete");
        public FieldConfig PriorityField { get; set; } = new FieldConfig("Priority");
        public FieldConfig StatusField { get; set; } = new FieldConfig("Status");
        public FieldConfig TypeField { get; set; } = new FieldConfig("Type");
        public FieldConfig AssignToField { get; set; } = new FieldConfig("Assigned To");
        public FieldConfig EmailReminderField { get; set; } = new FieldConfig("Email Reminder");
        public FieldConfig PopupReminderField { get; set; } = new FieldConfig("Popup Reminder");
        public FieldConfig LinksField { get; set; } = new FieldConfig("Links");
        public FieldConfig AttachmentsField { get; set; } = new FieldConfig("Attachments");
        public FieldConfig CustomField1Field { get; set; } = new FieldConfig("Custom Field 1");
        public FieldConfig CustomField2Field { get; set; } = new FieldConfig("Custom Field 2");
        public FieldConfig CustomField3Field { get; set; } = new FieldConfig("Custom Field 3");
    }
}

namespace PELDEBEX.Client.Panel
{
    public static partial class ModuleName
    {
        public const string TASK_EDITOR = Framework.Attributes.ModuleAttribute.TYPE_TASK;
    }
}

namespace PELDEBEX.Client.Default
{
    /// <summary>Kinds of action by name: the task list edits through ActionType.Edit, the module that edits a task,
    /// and MenuType.Task, its edit action.</summary>
    public sealed class ActionType
    {
        public static readonly ActionType Edit = new ActionType(Framework.Attributes.ModuleAttribute.TYPE_TASK);

        private ActionType(string descriptiveName) { DescriptiveName = descriptiveName; }

        public string DescriptiveName { get; }
    }

    /// <summary>The shell's menus by name.</summary>
    public sealed class MenuType
    {
        public static readonly MenuType Task = new MenuType(Framework.Actions.Edit);

        private MenuType(string descriptiveName) { DescriptiveName = descriptiveName; }

        public string DescriptiveName { get; }
    }
}
