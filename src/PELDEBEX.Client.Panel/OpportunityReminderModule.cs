/*
 * Answers ShowReminders actions by adding the passed reminders to one long-lived view model and
 * showing a reminder window for it. The view model is created once and outlives the window. When
 * the window is missing or disposed, a new one is made and bound to the same view model, so
 * earlier reminders stay listed. The handler is registered in the constructor and removed again in
 * DisposeModule.
 */
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Library.WindowsAPI;
using System;
using System.Runtime.CompilerServices;

namespace PELDEBEX.Client.Panel
{
    [Module("Opportunity.Modules.Reminder")]
    public sealed class OpportunityReminderModule : BaseClass
    {
        private readonly FrmReminderViewModel _frmReminderViewModel;
        private FrmReminder _frmReminder;

        public OpportunityReminderModule()
        {
            _frmReminderViewModel = new OpportunityFrmReminderViewModel();
            RegisterHandlers();
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            AddSupportedAction(AppActionType.ShowReminders, ShowReminderHandler, true);
        }

        protected override void DisposeModule()
        {
            base.DisposeModule();
            RemoveSupportedAction(AppActionType.ShowReminders);
        }

        private EventArgs ShowReminderHandler(string action, object source, EventArgs args)
        {
            // The cast assumes the action always carries ShowReminderEventArgs; any other args
            // type throws here.
            var showReminderEventArgs = (ShowReminderEventArgs) args;
            var addReminderStatus = _frmReminderViewModel.AddReminders(showReminderEventArgs.Reminders);

            // The reminders were added to the view model first, so a newly created window is bound
            // to a model that already holds them.
            if (_frmReminder == null || _frmReminder.IsDisposed)
            {
                _frmReminder = new FrmReminder();
                _frmReminder.SetViewModel(_frmReminderViewModel);
            }

            // The window is restored, shown and raised only when AddReminders reports true.
            // Otherwise the reminders are stored, but an existing window is left as it is.
            if (addReminderStatus)
            {
                _frmReminder.WindowState = System.Windows.Forms.FormWindowState.Normal;
                _frmReminder.Show();
                WindowsAPI.BringWindowToTop(_frmReminder.Handle);
            }

            return EventArgs.Empty;
        }
    }
}
