/*
 * Brings the main form forward and later restores it, marshalling each window change onto the UI
 * thread through Global.MainForm.Invoke. SetProcessActive returns the prior state for
 * ResetProcessStatus.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.Utils.Redemption;

namespace PELDEBEX.Client.Outlook
{
    public class ProcessStatusService : IProcessStatusService
    {
        public ProcessStatus SetProcessActive()
        {
            var mainForm = Global.MainForm;
            // The prior state is read before the Invoke, on the calling thread; the enum cast
            // carries the numeric value unchanged.
            var result = new ProcessStatus { FormState = (FormState)mainForm.WindowState };

            mainForm.Invoke(new Action(() =>
            {
                // Minimize, Activate, then Normal, in that order, leaves the form Normal even if
                // it was maximized; result keeps the earlier state.
                mainForm.WindowState = FormWindowState.Minimized;
                mainForm.Activate();
                mainForm.WindowState = FormWindowState.Normal;
            }));

            return result;
        }

        public void ResetProcessStatus(ProcessStatus preProcessStatus)
        {
            var mainForm = Global.MainForm;
            
            var formWindowState = (FormWindowState)preProcessStatus.FormState;
            mainForm.Invoke(new Action(() =>
            {
                mainForm.WindowState = formWindowState;
            }));
        }

        public void InvokeInMainThread(Action action)
        {
            var mainForm = Global.MainForm;
            mainForm.Invoke(action);
        }
    }
}
