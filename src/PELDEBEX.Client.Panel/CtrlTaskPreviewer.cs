using System;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// The task list's preview, the module "TaskModule" that CtrlTaskList docks beside its rows and asks to
    /// "ShowSelectedMessage" for the focused task: the task's details, read-only, loaded by the base previewer.
    /// </summary>
    [Module("TaskModule", AllowMultipleInstances = true)]
    public class CtrlTaskPreviewer : CtrlBasePreviewer<TaskListView, Task>
    {
        private readonly CtrlTaskDetails m_ctrlDetails = new CtrlTaskDetails { Dock = DockStyle.Fill, Enabled = false };

        public CtrlTaskPreviewer()
        {
            Controls.Add(m_ctrlDetails);
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            AddSupportedAction("ShowSelectedMessage", (key, sender, e) => PerformAction("SHOW_DETAIL", sender, e), false);
        }

        protected override IEntityDB<Task, TaskListView> EntityDB => ServerProvider.Server.TaskDB;

        protected override string EntityName => ItemName.Task;

        protected override void OnLoaded()
        {
            base.OnLoaded();
            m_ctrlDetails.Bind(new TaskViewModel(Entity, TaskGlobal.TaskPriorities, TaskGlobal.TaskStatuses, TaskGlobal.TaskTypes));
        }
    }
}
