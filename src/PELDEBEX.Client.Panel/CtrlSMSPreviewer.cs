/*
 * A WinForms control that shows one page of SMS detail records for the selected conversation, lets
 * the user send a new message, and marks unread records as read. A PREV_SMS action (PreviewInf) or
 * a navigator page change stores the conversation id or page number and calls RequestUpdate, which
 * signals mShowBusyEvent. The background DataWorker thread wakes, runs Update on the UI thread
 * through Invoke, then blocks on mCloseBusyEvent until Update's finally block sets it, so loads
 * are dispatched one at a time. Initialize must run to start the worker, and DisposeModule stops
 * it.
 */
namespace PELDEBEX.Client.Panel {
	using Access.Proxy;
	using Client.Framework;
	using Client.Language;
	using DevExpress.XtraEditors;
	using Framework;
	using Framework.Default;
	using Framework.Default.EventArgs;
	using Global;
	using Library.FormLibrary;
	using Microsoft.Extensions.Logging;
	using ServerCluster;
	using ServerCluster.CustomException;
	using ServerCluster.Helper;
	using ServerCluster.Module;
	using ServerCluster.Object;
	using System;
	using Action = System.Action;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Text;
	using System.Threading;
	using System.Threading.Tasks;
	using Task = System.Threading.Tasks.Task;
	using System.Windows.Forms;
	using Threading;
	using PELDEBEX.Utils.Common;
	using BindingSource = System.Windows.Forms.BindingSource;
	using Container = PELDEBEX.Framework.Container;

	public class CtrlSMSPreviewer : BaseUserControl {
		private readonly ILogger mLogger;
		/// <summary>
		/// Number of records requested per page, also used in Update to work out the page count.
		/// </summary>
		private static readonly int PAGE_SIZE = 100;
		private INavigatorViewModel mNavigator;
		/// <summary>
		/// One-based page number passed to the server, while the navigator reports zero-based
		/// positions.
		/// </summary>
		private int mPageIndex = 1;
		/// <summary>
		/// Cancelled in Dispose, so a delayed mark-as-read queued by Reposition is skipped once the
		/// control is disposed.
		/// </summary>
		private readonly CancellationTokenSource mLifecycleToken = new();
		private Thread mDataWorker;
		private IdEventArgs _subscribeEventArg;
		/// <summary>
		/// Replaced on each Update, and cancelling it stops the delayed busy-indicator task.
		/// </summary>
		private CancellationTokenSource mDataLoadingToken = null;
		/// <summary>
		/// Auto-reset, so several requests made before the worker wakes lead to a single load.
		/// </summary>
		private readonly AutoResetEvent mShowBusyEvent = new(false);
		/// <summary>
		/// Set at the end of Update so DataWorker can accept the next request.
		/// </summary>
		private readonly AutoResetEvent mCloseBusyEvent = new(false);
		private Action<IdEventArgs>? mShowBusyCallback;

		private System.ComponentModel.IContainer components;
		private PanelControl containerPanel;
		private ControlNavigator PreviewerNavigator;
		protected BindingSource m_bdsEntity;
		private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
		private SimpleButton btnSend;
		private MemoEdit memoEditor;
		private PanelControl mainPanel;

		public CtrlSMSPreviewer() {
			this.InitializeComponent();
			this.mLogger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
			this.InitializeData();
			this.InitializeUIData();
			this.InitializeUIHandlers();
		}

		private void InitializeData() {
			this.SuspendLayout();
			this.btnSend.Enabled = false;
			var navigator = new NavigatorViewModel(1, false);
			this.PreviewerNavigator.NavigatableControl = navigator;
			this.mNavigator = navigator;
			this.ResumeLayout();
			this.PerformLayout();
		}

		private void InitializeUIData() {
			m_bdsEntity.DataSource = typeof(SMSDetail);
		}

		private void InitializeUIHandlers() {
			this.btnSend.Click += this.BtnSend_ClickHandler;
			this.mainPanel.SizeChanged += this.xtraScrollableControl_SizeChanged;
			LanguageService.LanguageChanged += LanguageChanged;

			this.mNavigator.PageChanging += this.PageChanging_Handler;
		}

		private void xtraScrollableControl_SizeChanged(object? sender, EventArgs e) {
			this.RepositionMessage();
		}

		private void MemoEdit_EditValueChanged(object? sender, EventArgs e) {
			this.btnSend.Enabled = !string.IsNullOrWhiteSpace(this.memoEditor.Text);
		}

		/// <summary>
		/// Position is zero-based, so position 2 loads page 3.
		/// </summary>
		private void PageChanging_Handler(object sender, NavigatingEventArgs e) {
			this.mPageIndex = e.Position + 1;
			this.RequestUpdate();
		}

		/// <summary>
		/// Rebuilds mainPanel from the bound list in order, adding a read-only date header whenever
		/// a record's SentOn falls in a different minute than the previous header, and collecting
		/// ids of unread records. Starting from DateTime.MinValue gives the first record a header
		/// unless its SentOn is in that same minute.
		/// </summary>
		private void Reposition() {
			this.mainPanel.Visible = false;
			// Controls are copied before Clear because Clear only removes them, and each one is
			// then disposed to free its handle.
			var oldControls = this.mainPanel.Controls.Cast<System.Windows.Forms.Control>().ToList();
			this.mainPanel.Controls.Clear();
			oldControls.ForEach(c => c.Dispose());
			var today = DateTime.MinValue;
			var sentAndRead = new List<Guid>();
			foreach (SMSDetail obj in m_bdsEntity) {
				if (!obj.IsRead) {
					sentAndRead.Add(obj.Id);
				}

				if (!this.IsSameTime(obj.SentOn, today)) {
					today = obj.SentOn;
					var te = new TextEdit {
						Text = this.GetSentDateDesc(today.ToLocalTime()),
						BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder,
						BackColor = this.mainPanel.BackColor,
						ReadOnly = true,
					};
					this.mainPanel.Controls.Add(te);
				}
			}

			RepositionMessage();

			this.mainPanel.Visible = true;

			// After two seconds the unread ids are marked as read on a thread pool thread. If the
			// lifecycle token is cancelled first, the delay ends as Canceled and the call is
			// skipped.
			if (sentAndRead.Count > 0) {
				Task.Delay(TimeSpan.FromSeconds(2), this.mLifecycleToken.Token).ContinueWith(t=> {
					if (t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion) {
						this.SMSDetailDB.MarkAsRead(sentAndRead);
					}
				});
			}
		}

		/// <summary>
		/// Uses the current culture's long date followed by its short time.
		/// </summary>
		private string GetSentDateDesc(DateTime date) {
			StringBuilder sb = new StringBuilder();
			sb.Append(date.ToLongDateString());
			sb.Append(" ");
			sb.Append(date.ToShortTimeString());
			return sb.ToString();
		}

		/// <summary>
		/// Compares to the minute, dropping seconds, milliseconds and Kind, so 10:15:02 and
		/// 10:15:59 match but 10:15:59 and 10:16:00 do not.
		/// </summary>
		private bool IsSameTime(DateTime a, DateTime b) {
			return new DateTime(a.Year, a.Month, a.Day, a.Hour, a.Minute, 0)
				== new DateTime(b.Year, b.Month, b.Day, b.Hour, b.Minute, 0);
		}

		private void RepositionMessage() {

		}

		/// <summary>
		/// Registers the PREV_SMS action, then starts the background worker that services
		/// RequestUpdate.
		/// </summary>
		public override void Initialize() {
			base.Initialize();
			this.RegisterHandlers();
			this.mDataWorker = new(DataWorker) {
				Name = this.WorkerName,
				IsBackground = true,
			};
			this.mDataWorker.Start();
		}

		protected override void DisposeModule() {
			base.DisposeModule();
			this.RemoveSupportedAction(SMSFormAction.PREV_SMS);
			// The worker's name is read first so it can go into the log after the thread has
			// ended.
			var name = this.mDataWorker.Name;
			this.mDataWorker.Abort();
			this.mDataWorker.Join();
			this.mLogger.LogDebug("{name} stopped worker", name);
		}

		public override void RegisterHandlers() {
			base.RegisterHandlers();
			this.AddSupportedAction(SMSFormAction.PREV_SMS, PreviewInf, false);
		}

		/// <summary>
		/// Ignores arguments that are not IdEventArgs. Otherwise it keeps the id for both loading
		/// and sending and queues a reload, and it returns EventArgs.Empty either way.
		/// </summary>
		private EventArgs PreviewInf(string actionID, object sender, EventArgs args) {
			var arg = args as IdEventArgs;
			if (arg is null) {
				return EventArgs.Empty;
			}
			this._subscribeEventArg = arg;
			this.RequestUpdate();
			return EventArgs.Empty;
		}

		/// <summary>
		/// Runs on the UI thread, started by DataWorker, whose Invoke returns at the first await.
		/// The page is loaded on the thread pool, bound, and then the navigator and message panel
		/// are refreshed. Errors are logged and shown in a message box, and the finally block
		/// always releases the worker.
		/// </summary>
		private async void Update(IdEventArgs args) {
			Task loadingTask = Task.CompletedTask;
			try { //tell user is processing
				this.mDataLoadingToken?.Dispose();
				this.mDataLoadingToken = new();
				var ct = this.mDataLoadingToken.Token;
				// The busy panel appears only if loading takes longer than a second, because
				// cancelling ct earlier stops it.
				loadingTask = Task.Run(() => this.ShowBusy(ct), ct);
				this.ShowBusy();

				var data = await Task.Factory.StartNew(() => this.LoadData(args), ct);
				this.m_bdsEntity.DataSource = data.Data;
				// Ceiling division: a Count of 250 gives (250 + 99) / 100 = 3 pages, and a Count
				// of 0 gives 0.
				this.SetNavigatorView(this.mPageIndex-1, (data.Count + PAGE_SIZE - 1) / PAGE_SIZE); //set header page index and page total
				this.ShowData(); //handle time mark
			}
			catch (FileTransferException e) {
				this.mLogger.LogError(e, "Unexpected Exception");
				PELDEBEXMessageBox.Show(LanguageService.GetString("UNEXPECTED_ERROR",
									   "BRANCH_DATASHEET".ToLower()),
								   LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception e) {
				this.mLogger.LogError(e, "Unexpected Exception");
				PELDEBEXMessageBox.Show(e.Message, LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
				// Cancelling wakes ShowBusy, and awaiting it ensures any queued ShowProgress has
				// run before CloseBusy hides the panel. A cancellation before the task starts
				// surfaces as OperationCanceledException, which is ignored.
				this.mDataLoadingToken.Cancel();
				try { await loadingTask; } catch (OperationCanceledException) { }
				this.CloseBusy();
				this.mCloseBusyEvent.Set();
			}
		}

		private void SetNavigatorView(int pageIndex, int pageCount) {
			// The navigator is shown only when there is more than one page.
			this.ShowNavigator(pageCount > 1);
			this.mNavigator.Update(pageIndex, pageCount);
		}

		/// <summary>
		/// Shrinks or grows containerPanel by the navigator's height and matches mainPanel to it.
		/// The early return stops repeated calls from resizing twice.
		/// </summary>
		private void ShowNavigator(bool visible) {
			if (this.PreviewerNavigator.Visible == visible) {
				return;
			}
			if (visible) {
				this.PreviewerNavigator.Visible = true;
				this.containerPanel.Size = new Size(this.containerPanel.Width, this.containerPanel.Height - this.PreviewerNavigator.Height);
				this.mainPanel.Size = this.containerPanel.Size;
				return;
			}
			this.PreviewerNavigator.Visible = false;
			this.containerPanel.Size = new Size(this.containerPanel.Width, this.containerPanel.Height + this.PreviewerNavigator.Height);
			this.mainPanel.Size = this.containerPanel.Size;
		}

		private void ShowBusy(CancellationToken ct) {
			// WaitOne returns true when cancelled, so the panel is centered and shown only after a
			// full second with no cancellation, and only when called off the UI thread.
			if (!ct.WaitHandle.WaitOne(TimeSpan.FromSeconds(1)) && this.InvokeRequired) {
				this.Invoke(new Action(this.ShowProgress));
			}
		}

		private void ShowProgress() {
			progressPanel.Visible = true;
			progressPanel.Location = new Point((this.ClientSize.Width - progressPanel.Width) / 2, (this.ClientSize.Height - progressPanel.Height) / 2);
		}

		private void CloseBusy() {
			progressPanel.Visible = false;
		}

		private ListResponse<SMSDetail> LoadData(IdEventArgs args) {
			ListResponse<SMSDetail> response;
			// An empty id returns an empty list without calling the server, and a null server
			// result is also replaced with an empty list. The page index is read at call time.
			if (args.Id == Guid.Empty) {
				response = this.CreateEmptyResponse();
			} else {
				var accUnits = this.LoadAll(args.Id, this.mPageIndex) ?? this.CreateEmptyResponse();
				response = accUnits;
			}
			return response;
		}

		private void ShowBusy() {
		}

		private void ShowData() {
			this.Reposition();
		}

		private ISMSDetailDB SMSDetailDB => ServerProvider.Server.SMSDetailDB;

		private void BtnSend_ClickHandler(object? sender, EventArgs e) {
			// Sending needs a selected conversation and some text. Clearing the editor afterwards
			// disables the button through EditValueChanged, and no reload is requested here.
			if (this._subscribeEventArg != null && !string.IsNullOrEmpty(this.memoEditor.Text)) {
				var args = new SMSSendDetailArgs {
					SMSMainId = this._subscribeEventArg.Id,
					UserId = Global.LoginUserId,
					Body = this.memoEditor.Text
				};

				this.SMSDetailDB.Send(args);
				this.memoEditor.Text = string.Empty;
			}
		}

		private string WorkerName => $"{nameof(CtrlSMSPreviewer)}.DataWorker";

		/// <summary>
		/// On a ThreadAbortException the loop resets the abort and exits. Any other exception, such
		/// as a failed Invoke, is logged, and after a 100 ms pause the request event is set again
		/// so the load is retried.
		/// </summary>
		private void DataWorker() {
			while (true) {
				try {
					this.mShowBusyEvent.WaitOne();
					this.mShowBusyCallback ??= new Action<IdEventArgs>(this.Update);
					this.Invoke(this.mShowBusyCallback, this._subscribeEventArg);
					this.mCloseBusyEvent.WaitOne();
				}
				catch (ThreadAbortException e) {
					Thread.ResetAbort();
					this.mLogger.LogError(e, "{name} abort", this.WorkerName);
					break;
				}
				catch (Exception e) {
					this.mLogger.LogError(e, "{name} abort", this.WorkerName);
					Thread.Sleep(TimeSpan.FromMilliseconds(100));
					mShowBusyEvent.Set();
				}
			}
		}

		private void RequestUpdate() {
			this.mShowBusyEvent.Set();
		}

		private ListResponse<SMSDetail> CreateEmptyResponse() {
			return new ListResponse<SMSDetail>();
		}

		private ListResponse<SMSDetail> LoadAll(Guid smsMainId, int pageIndex) {
			return ServerProvider.Server.SMSDetailDB.LoadAll(smsMainId, pageIndex, PAGE_SIZE);
		}

		private void LanguageChanged(object? sender, string language) {
			// The event may be raised on any thread, and BeginInvoke moves the update to the UI
			// thread without blocking the sender.
			if (this.InvokeRequired) {
				this.BeginInvoke(new Action(this.ChangeLanguage_Handler));
			}
			else {
				this.ChangeLanguage_Handler();
			}
		}

		private void ChangeLanguage_Handler() {
			this.ChangeLanguage();
		}

		private void ChangeLanguage() {
			this.btnSend.Text = LanguageService.GetString("SEND");
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Unsubscribing keeps the static event from holding this control, and cancelling
				// the lifecycle token skips any pending mark-as-read.
				LanguageService.LanguageChanged -= LanguageChanged;
				this.mLifecycleToken.Cancel();
			}
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.m_bdsEntity = new BindingSource(this.components);
			this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			this.PreviewerNavigator = new ControlNavigator();
			this.btnSend = new SimpleButton();
			this.mainPanel = new PanelControl();
			this.memoEditor = new MemoEdit();
			this.containerPanel = new PanelControl();
			((System.ComponentModel.ISupportInitialize)this.m_bdsEntity).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.mainPanel).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.memoEditor.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.containerPanel).BeginInit();
			this.SuspendLayout();
			//
			// progressPanel
			//
			this.progressPanel.BarAnimationElementThickness = 2;
			this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.progressPanel.ContentAlignment = ContentAlignment.MiddleRight;
			this.progressPanel.Location = new Point(140, 128);
			this.progressPanel.Margin = new Padding(3, 2, 3, 2);
			this.progressPanel.Name = "progressPanel";
			this.progressPanel.Padding = new Padding(9, 8, 9, 8);
			this.progressPanel.ShowCaption = false;
			this.progressPanel.ShowDescription = false;
			this.progressPanel.Size = new Size(120, 65);
			this.progressPanel.TabIndex = 0;
			//
			// PreviewerNavigator
			//
			this.PreviewerNavigator.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.PreviewerNavigator.Buttons.Append.Visible = false;
			this.PreviewerNavigator.Buttons.CancelEdit.Visible = false;
			this.PreviewerNavigator.Buttons.Edit.Visible = false;
			this.PreviewerNavigator.Buttons.EndEdit.Visible = false;
			this.PreviewerNavigator.Buttons.Next.Visible = false;
			this.PreviewerNavigator.Buttons.Prev.Visible = false;
			this.PreviewerNavigator.Buttons.Remove.Visible = false;
			this.PreviewerNavigator.Location = new Point(227, 546);
			this.PreviewerNavigator.Margin = new Padding(3, 2, 3, 2);
			this.PreviewerNavigator.Name = "PreviewerNavigator";
			this.PreviewerNavigator.Size = new Size(293, 19);
			this.PreviewerNavigator.TabIndex = 0;
			this.PreviewerNavigator.TextLocation = NavigatorButtonsTextLocation.End;
			//
			// btnSend
			//
			this.btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnSend.Location = new Point(460, 570);
			this.btnSend.Margin = new Padding(3, 2, 3, 2);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new Size(60, 30);
			this.btnSend.TabIndex = 4;
			//
			// mainPanel
			//
			this.mainPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.mainPanel.Appearance.BackColor = Color.White;
			this.mainPanel.Appearance.Options.UseBackColor = true;
			this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.mainPanel.Location = new Point(10, 10);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new Size(510, 531);
			this.mainPanel.TabIndex = 7;
			//
			// memoEditor
			//
			this.memoEditor.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.memoEditor.Location = new Point(10, 570);
			this.memoEditor.Name = "memoEditor";
			this.memoEditor.Size = new Size(440, 30);
			this.memoEditor.TabIndex = 5;
			this.memoEditor.EditValueChanged += new EventHandler(this.MemoEdit_EditValueChanged);
			//
			// containerPanel
			//
			this.containerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.containerPanel.Appearance.BackColor = Color.White;
			this.containerPanel.Appearance.Options.UseBackColor = true;
			this.containerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.containerPanel.Location = new Point(10, 10);
			this.containerPanel.Name = "containerPanel";
			this.containerPanel.Size = new Size(510, 531);
			this.containerPanel.TabIndex = 8;
			//
			// CtrlSMSPreviewer
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.PreviewerNavigator);
			this.Controls.Add(this.mainPanel);
			this.Controls.Add(this.containerPanel);
			this.Controls.Add(this.memoEditor);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.progressPanel);
			this.Margin = new Padding(3, 2, 3, 2);
			this.Name = "CtrlSMSPreviewer";
			this.Size = new Size(530, 610);
			((System.ComponentModel.ISupportInitialize)this.m_bdsEntity).EndInit();
			((System.ComponentModel.ISupportInitialize)this.mainPanel).EndInit();
			((System.ComponentModel.ISupportInitialize)this.memoEditor.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.containerPanel).EndInit();
			this.ResumeLayout(false);
		}
	}
}
