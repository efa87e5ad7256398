/*
 * TaskFrmReminderViewModel fits the shared reminder form to tasks: opening a reminder goes through
 * the task module's TASK_OPEN action, while dismiss and snooze go to the server's TaskDB.
 * TaskReminderModule handles ALARM_REMINDER by adding reminders to one long-lived view model and
 * showing a reminder form, which it recreates after disposal. The other classes fit generic link,
 * assignment, attachment and custom-field controls to the Task entity, and custom fields copy the
 * TaskExtension in on Bind and back out on Parse.
 */
namespace PELDEBEX.Client.Panel {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Extensions.Logging;
    using PELDEBEX.Client.Access.Proxy;
    using PELDEBEX.Client.Config;
    using PELDEBEX.Client.Framework;
    using PELDEBEX.Client.Framework.Attributes;
    using PELDEBEX.Client.Framework.Common;
    using PELDEBEX.Client.Framework.Default.EventArgs;
    using PELDEBEX.Client.Icon;
    using PELDEBEX.Client.Language;
    using PELDEBEX.Client.Permission;
    using PELDEBEX.Client.User;
    using PELDEBEX.Library.FormLibrary;
    using PELDEBEX.Library.WindowsAPI;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Extension;
    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Property;
    using PELDEBEX.Utils.Common;
    using PELDEBEX.ServerCluster.MetaData;

    public class TaskFrmReminderViewModel : FrmReminderViewModel {
        private static readonly ILogger logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// 初始化 Task.Panel.TaskFrmReminderViewModel 类的新实例。
        /// </summary>
        public TaskFrmReminderViewModel() {
            this.Image = ControlIconList.ImageList.Images[ControlIconList.Task];
        }

        public override void Open(ReminderViewModel reminderViewModel) {
            try {
                // Reuses the running primary task module if there is one, otherwise creates one.
                IModule taskModule = ModuleInfoCollection.InstanceOf()[ModuleAttribute.TYPE_TASK].PrimaryModule ?? ModuleInfoCollection.InstanceOf()[ModuleAttribute.TYPE_TASK].CreateModule(true); ;
                // Opens the task whose Id the reminder carries, through the module's TASK_OPEN
                // handler.
                taskModule.PerformAction(ModuleHandlerAction.TASK_OPEN, null, new IdEventArgs(reminderViewModel.Id));
            } catch (Exception ex) {
                // Any failure is logged and shown as a warning instead of passing up to the
                // reminder form.
                logger.LogError(ex, "Task047. Open({Id})", reminderViewModel?.Id);
                string content = LanguageService.GetString(LanguageConst.MsgOpenItemFail, ItemName.Task.ToLower());
                string caption = LanguageService.GetString(LanguageConst.ERROR_FROM_CALL_FUNCTION, ItemName.Task.ToLower());
                PELDEBEXMessageBox.Show(content, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected override void Dismiss(IList<Guid> ids) {
            // Dismissing and snoozing run on the server for the whole batch of ids at once.
            ServerProvider.Instance.Server.TaskDB.DismissPopupReminders(ids);
        }

        protected override void Snooze(IList<Guid> ids, TimeSpan snoozeDuration) {
            ServerProvider.Server.TaskDB.Snooze(ids, snoozeDuration);
        }

        public override void UpdateReminderSubjectAndDescription(ReminderViewModel reminderViewModel) {
            this.Subject = reminderViewModel.Name;

            // A missing ItemDate leaves the date and time placeholders empty, since string.Format
            // prints null arguments as empty text.
            var itemDate = reminderViewModel.ItemDate?.ToLocalTime();
            this.Description = string.Format(LanguageService.GetString(LanguageConst.TaskReminderFormDescription),
                ItemName.Task,
                reminderViewModel.Name,
                itemDate?.ToShortDateString(),
                itemDate?.ToShortTimeString()
            );
        }
    }

    [ModuleAttribute("Task.Modules.Reminder")]
    public sealed class TaskReminderModule : BaseClass {
        /// <summary>
        /// One view model lasts for the module's lifetime and collects reminders across form
        /// instances; the form itself is replaced once it has been closed and disposed.
        /// </summary>
        readonly FrmReminderViewModel taskFrmVM;
        FrmReminder frmReminder;

        /// <summary>
        /// 初始化 Task.Panel.TaskReminderModule 类的新实例。
        /// </summary>
        public TaskReminderModule() {
            taskFrmVM = new TaskFrmReminderViewModel();
            // Handlers are registered in the constructor, so the module answers ALARM_REMINDER as
            // soon as it exists.
            RegisterHandlers();
        }

        public override void RegisterHandlers() {
            base.RegisterHandlers();
            this.AddSupportedAction(ModuleHandlerAction.ALARM_REMINDER, showModuleReminder, true);
        }

        protected override void DisposeModule() {
            base.DisposeModule();
            this.RemoveSupportedAction(ModuleHandlerAction.ALARM_REMINDER);
        }

        private System.EventArgs showModuleReminder(string key, object obj, System.EventArgs e) {
            // The cast throws if the action is raised with any other argument type.
            ShowReminderEventArgs reminderEvent = (ShowReminderEventArgs)e;
            bool hasAddClosingFormEvent = taskFrmVM.AddReminders(reminderEvent.Reminders);
            if (frmReminder == null || frmReminder.IsDisposed) {
                frmReminder = new FrmReminder();
                frmReminder.SetViewModel(taskFrmVM);
            }
            // The form is restored, shown and brought to the top only when AddReminders returns
            // true; otherwise the reminders are just added to the view model.
            if (hasAddClosingFormEvent) {
                frmReminder.WindowState = FormWindowState.Normal;
                frmReminder.Show();
                WindowsAPI.BringWindowToTop(frmReminder.Handle);
            }
            return System.EventArgs.Empty;
        }
    }
    
    /// <summary>
    /// Concrete task link control; the base class below fits CtrlLinkTo to Task.
    /// </summary>
    public class CtrlTaskLinkTo : CtrlTaskLinkToBase {
    }

    public class CtrlTaskLinkToBase : CtrlLinkTo<PELDEBEX.ServerCluster.Module.Task> {
    }
    
    /// <summary>
    /// Same pattern for assignment, pairing Task with TaskAssignee.
    /// </summary>
    public class CtrlTaskAssignTo : CtrlTaskAssignToBase {
    }

    public class CtrlTaskAssignToBase : CtrlAssignTo<PELDEBEX.ServerCluster.Module.Task, TaskAssignee> {
    }
    
    public partial class CtrlTaskAttachment : CtrlTaskAttachmentBase {
        /// <summary>
        /// 初始化 Task.Panel.CtrlTaskAttachment 类的新实例。
        /// </summary>
        public CtrlTaskAttachment() {
            InitializeComponent();
        }

        /// <summary>
        /// The attachment list comes from the related entities of the bound task.
        /// </summary>
        protected override IEnumerable<EntityView> GetRelatedEntities() {
            return ViewModel.Entity.RelatedEntities;
        }
    }

    public class CtrlTaskAttachmentBase : CtrlAttachment<TaskViewModel, PELDEBEX.ServerCluster.Module.Task, TaskAttachment> {
    }
    
    public partial class CtrlTaskCustomFields : CtrlCustomFields<TaskViewModel, PELDEBEX.ServerCluster.Module.Task> {
        /// <summary>
        /// 初始化 Task.Panel.CtrlTaskCustomFields 类的新实例。
        /// </summary>
        public CtrlTaskCustomFields() {
            InitializeComponent();
        }

        public override void Bind(TaskViewModel viewModel) {
            // The custom-field data is rebuilt from the task's extension and the global task
            // metadata before base.Bind runs; a null TaskMetas gives null Metadatas.
            this.Data = new CustomFieldsData() {
                Extension = viewModel.Entity.Extension,
                Metadatas = TaskGlobal.TaskMetas?.Cast<IEntityMeta>().ToList()
            };
            base.Bind(viewModel);
        }

        public override void Parse() {
            base.Parse();
            // Copies the edited extension back to the task after base parsing; with no Data the
            // task's extension becomes null, and a value that is not a TaskExtension makes the
            // cast throw.
            ViewModel.Entity.Extension = (TaskExtension)this.Data?.Extension;
        }
    }
}
