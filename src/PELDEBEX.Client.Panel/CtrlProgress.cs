/*
 * Shows an asynchronous request's progress as a bar plus a message line, and passes close-button
 * clicks on to CloseButtonClicked subscribers. Callers on any thread use SetAsyncRequestProgress:
 * off the UI thread it marshals through Invoke, and ApplyAsyncRequestProgress then writes the bar
 * range, value and description.
 */
namespace PELDEBEX.Client.Panel
{
	#region ------------------------------ USING ------------------------------

	using PELDEBEX.Utils.Common;

	using System;

	#endregion

	public partial class CtrlProgress : DevExpress.XtraEditors.XtraUserControl
	{
		#region ------------------------------ FIELD ------------------------------

		public EventHandler<EventArgs> CloseButtonClicked;

		private readonly Action<AsyncRequestProgress> m_actionSetAsyncRequestProgress;

		#endregion

		#region ------------------------------ LIFECYCLE ------------------------------

		public CtrlProgress() {
			InitializeComponent();
			m_actionSetAsyncRequestProgress = ApplyAsyncRequestProgress;
		}

		#endregion

		#region ------------------------------ EVENT PROCESSING ------------------------------
		private void OnCloseButtonClicked(object sender, EventArgs e) {
			CloseButtonClicked?.Invoke(this, e);
		}
		#endregion

		#region ------------------------------ PRIVATE METHOD ------------------------------

		public void SetAsyncRequestProgress(AsyncRequestProgress progress) {
			if (InvokeRequired) {
				if (m_actionSetAsyncRequestProgress != null) {
					// Invoke blocks the caller until the UI thread has applied this update.
					Invoke(m_actionSetAsyncRequestProgress, new object[] { progress });
				}
			}
			else {
				ApplyAsyncRequestProgress(progress);
			}
		}

		private void ApplyAsyncRequestProgress(AsyncRequestProgress e)
		{
			progressBarControl.Properties.Minimum = 0;
			// The bar runs from 0 to Total, so Total 200 with Current 50 shows a quarter filled.
			progressBarControl.Properties.Maximum = e.Total;
			progressBarControl.EditValue = e.Current;
			progressMessagePanel.Description = e.Message;
		}

		#endregion
	}
}
