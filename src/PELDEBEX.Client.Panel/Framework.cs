using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Default.EventArgs
{
    /// <summary>Names one record by its id (the editors' Edit and ViewProperties actions).</summary>
    public class IdEventArgs : System.EventArgs
    {
        public IdEventArgs(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }
    }
}

namespace PELDEBEX.Client.Framework.DragDrop
{
    /// <summary>Where a drop lands: the entity of the row under the pointer.</summary>
    public interface IDragParam
    {
        PELDEBEX.ServerCluster.Object.Entity DestEntity { get; }
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>Asks an editor module for a new record with a title, linked to the given entities.</summary>
    public class CreateEntityEventArgs : System.EventArgs
    {
        public CreateEntityEventArgs(string title, IList<Entity> entities = null)
        {
            Title = title;
            Entities = entities ?? new List<Entity>();
        }

        public string Title { get; }

        public IList<Entity> Entities { get; }
    }

    /// <summary>Opens an editor form on a view model, on the main window's thread (a list opens its rows from a worker thread).</summary>
    public class ShowEntity<TForm, TViewModel> where TForm : Form, IBindable<TViewModel>, new() where TViewModel : ViewModelBase
    {
        public virtual void Show(TViewModel viewModel)
        {
            if (Global.Global.FrmMain?.InvokeRequired == true)
            {
                Global.Global.FrmMain.Invoke(new MethodInvoker(() => Show(viewModel)));
                return;
            }
            var form = new TForm();
            form.Bind(viewModel);
            form.Show(Global.Global.FrmMain);
        }
    }

    /// <summary>
    /// Opens a record's editor by its id (IdEventArgs): the action is the record's item type (the opportunity list
    /// performs "Opportunity"), handed on as the Edit action of that type's editor module.
    /// </summary>
    [Framework.Attributes.Module("ShowEditorForm", InstantiateOnRegistration = true)]
    public class ShowEditorForm : BaseClass
    {
        public ShowEditorForm() =>
            AddSupportedAction(nameof(ItemType.Opportunity), (key, sender, e) => Actions.PerformAction(key + ".Modules.Editor", Actions.Edit, sender, e));
    }

    /// <summary>Makes a new task (the note list's New > Task performs the default module's name on this module): the
    /// request is handed on to the task editor, which shows it.</summary>
    [Framework.Attributes.Module(TaskModule.CreateTask, InstantiateOnRegistration = true)]
    public class CreateTask : BaseClass
    {
        public CreateTask() =>
            AddSupportedAction(Module.Default, (key, sender, e) => Actions.PerformAction(ModuleName.TASK_EDITOR, Framework.Phone.ApplicationActionName.CreateLocal, sender, e));
    }

    /// <summary>Makes a new opportunity (the note list's New > Opportunity), as CreateTask does a task.</summary>
    [Framework.Attributes.Module(OpportunityModule.CreateOpportunity, InstantiateOnRegistration = true)]
    public class CreateOpportunity : BaseClass
    {
        public CreateOpportunity() =>
            AddSupportedAction(Module.Default, (key, sender, e) => Actions.PerformAction(ActionName.OPPORTUNITY_EDITOR, Framework.Phone.ApplicationActionName.CreateLocal, sender, e));
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>Names of the shell's modules.</summary>
    public static class Module
    {
        /// <summary>The default module (the shell), which ModuleInfoCollection.Init creates.</summary>
        public const string Default = "Shell";
    }

    /// <summary>The wait window that a list shows while it loads.</summary>
    public class ProgressForm : Form
    {
    }
}
