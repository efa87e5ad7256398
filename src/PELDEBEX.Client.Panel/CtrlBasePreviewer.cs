/*
 * Hosts a generic preview panel that loads one entity by id and binds it to m_bdsEntity. A
 * "SHOW_DETAIL" action stores the requested IdEventArgs and signals a dedicated background thread.
 * That thread marshals the asynchronous load onto the UI thread, then blocks until the load
 * reports completion, so loads run one at a time. During a load, GetEntity runs on a pool task
 * while a second task shows a centred progress panel only if loading takes longer than a second.
 * Subclasses customise lookup, entity creation and the OnLoading, OnLoaded, Reset and language
 * hooks, and DisposeModule stops the thread that Initialize started.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Action = System.Action;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWaitForm;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.CustomException;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// TEntity must have a parameterless constructor so CreateEntity can always produce a blank
    /// entity when no stored one is found.
    /// </summary>
    public class CtrlBasePreviewer<TListView, TEntity> : BaseUserControl
        where TEntity : class, IEntityBase, new()
    {
        private readonly ILogger m_logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        private Thread m_thread;
        /// <summary>
        /// Holds the latest request; every SHOW_DETAIL overwrites it and the worker reads it when
        /// it invokes the load, so a burst of requests loads only the most recent id.
        /// </summary>
        private IdEventArgs m_args;
        private CancellationTokenSource m_cts;
        /// <summary>
        /// Set by StartLoading and consumed by OnWork; because it auto-resets, several signals
        /// arriving during one load collapse into a single further load.
        /// </summary>
        private readonly AutoResetEvent m_inputEvent;
        /// <summary>
        /// Set at the end of every OnWorkProc run to release the worker for the next request.
        /// </summary>
        private readonly AutoResetEvent m_outputEvent;
        private Action<IdEventArgs> m_action;
        private readonly IEntityDB<TEntity, TListView> m_db;
        private System.ComponentModel.IContainer components;
        private ProgressPanel m_wpSaving;
        protected BindingSource m_bdsEntity;

        protected CtrlBasePreviewer()
        {
            InitializeComponent();
            m_inputEvent = new AutoResetEvent(false);
            m_outputEvent = new AutoResetEvent(false);

            InitializeControlLayout();
            InitializeDataSource();
            RegisterLanguageEvents();
        }

        private void InitializeControlLayout()
        {
            SuspendLayout();
            ResumeLayout();
            PerformLayout();
        }

        private void InitializeDataSource()
        {
            CtrlBase.MovePositionFirst(m_bdsEntity);
            // Binding to the type gives the binding source the entity's property list before any
            // instance is loaded, so bound controls can attach early.
            m_bdsEntity.DataSource = typeof(TEntity);
        }

        private void RegisterLanguageEvents()
        {
            LanguageService.LanguageChanged += OnLanguageChanged;
        }

        public override void Initialize()
        {
            base.Initialize();
            RegisterHandlers();
            m_thread = new Thread(OnWork)
            {
                Name = ThreadName,
                IsBackground = true,
            };
            m_thread.Start();
        }

        protected override void DisposeModule()
        {
            base.DisposeModule();
            RemoveSupportedAction("SHOW_DETAIL");
            var threadName = m_thread.Name;
            // Abort raises ThreadAbortException inside OnWork, whose handler leaves the loop; Join
            // then waits for that exit.
            m_thread.Abort();
            m_thread.Join();
            m_logger.LogDebug("{ThreadName} was aborted successfully", threadName);
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            AddSupportedAction("SHOW_DETAIL", OnShowDetail, false);
        }

        /// <summary>
        /// Ignores anything that is not IdEventArgs and always returns EventArgs.Empty; a new id
        /// triggers Reset before the load, while repeating the same id reloads without resetting.
        /// </summary>
        private EventArgs OnShowDetail(string actionId, object moduleSender, EventArgs e)
        {
            if (e is not IdEventArgs args)
            {
                return EventArgs.Empty;
            }

            // Reset when the other data is shown.
            if (m_args?.Id != args.Id)
            {
                Reset();
            }

            m_args = args;
            StartLoading();
            return EventArgs.Empty;
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from OnWork; as an async void method it hands
        /// control back to the worker at its first await, so completion is reported through
        /// m_outputEvent instead.
        /// </summary>
        private async void OnWorkProc(IdEventArgs args)
        {
            var loadingTask = Task.CompletedTask;
            try
            {
                m_cts = new CancellationTokenSource();
                var token = m_cts.Token;
                // Started before the fetch so its one-second timer overlaps the load.
                loadingTask = Task.Run(() => ShowLoadingPanel(token));
                OnLoading();
                // The lookup runs off the UI thread; the continuation resumes on the UI thread's
                // synchronization context, where the binding source can be assigned.
                var entity = await Task.Factory.StartNew(() => GetEntity(args));
                m_bdsEntity.DataSource = entity;
                OnLoaded();
            }
            catch (FileTransferException ex)
            {
                m_logger.LogError(ex, "Error on show preview");
                PELDEBEXMessageBox.Show(LanguageService.GetString("MsgLoadEntityFailptString", EntityName?.ToLower()), LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                m_logger.LogError(ex, "Error on show preview");
                PELDEBEXMessageBox.Show(ex.Message, LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Cancelling first lets a still-waiting ShowLoadingPanel return without showing
                // the panel; awaiting it then ensures it cannot show the panel after
                // HideLoadingPanel below.
                m_cts.Cancel();
                try
                {
                    // Awaited asynchronously rather than blocked on, because ShowLoadingPanel may
                    // itself be waiting in Invoke for this same UI thread.
                    await loadingTask;
                }
                catch (Exception ex)
                {
                    m_logger.LogError(ex, "Error on show preview");
                }
                m_cts.Dispose();
                HideLoadingPanel();
                // Runs on success and on failure alike, so the worker never stays blocked on
                // m_outputEvent after a load.
                m_outputEvent.Set();
            }
        }

        /// <summary>
        /// Called on a pool thread: waits up to one second for cancellation and shows the panel
        /// only if the load is still running, so fast loads never flash it.
        /// </summary>
        protected void ShowLoadingPanel(CancellationToken token)
        {
            if (!token.WaitHandle.WaitOne(TimeSpan.FromSeconds(1)))
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(() =>
                    {
                        m_wpSaving.Visible = true;
                        // Centres the panel; with the designer size of 536 by 383 and a 140 by 80
                        // panel this gives (198, 151), since 151.5 is truncated.
                        m_wpSaving.Location = new Point(
                            (int)((ClientSize.Width - m_wpSaving.Width) * 0.5),
                            (int)((ClientSize.Height - m_wpSaving.Height) * 0.5)
                        );
                    }));
                }
            }
        }

        protected void HideLoadingPanel() => m_wpSaving.Visible = false;

        /// <summary>
        /// Guid.Empty means a new item and yields a blank entity; an id that returns null also
        /// falls back to CreateEntity.
        /// </summary>
        private TEntity GetEntity(IdEventArgs args)
        {
            if (args.Id == Guid.Empty)
            {
                return CreateEntity();
            }

            var entity = GetEntity(args.Id);
            return entity ?? CreateEntity();
        }

        private string ThreadName => typeof(TEntity).Name + "Preview";

        /// <summary>
        /// Worker loop that serialises loads: wait for a request, run OnWorkProc on the UI thread,
        /// then wait until it signals completion.
        /// </summary>
        private void OnWork()
        {
            while (true)
            {
                try
                {
                    m_inputEvent.WaitOne();
                    m_action ??= OnWorkProc;
                    // Invoke blocks until OnWorkProc reaches its first await on the UI thread;
                    // m_args is read at this moment, so the latest request wins.
                    Invoke(m_action, m_args);
                    m_outputEvent.WaitOne();
                }
                catch (ThreadAbortException ex)
                {
                    // ResetAbort stops the abort from being re-raised at the end of the catch, and
                    // break then ends the thread for DisposeModule's Join.
                    Thread.ResetAbort();
                    m_logger.LogError(ex, "The thread {TypeName} was aborted", ThreadName);
                    break;
                }
                catch (Exception ex)
                {
                    m_logger.LogError(ex, "The thread {TypeName} raised an exception", ThreadName);
                    Thread.Sleep(TimeSpan.FromMilliseconds(100));
                    // After any other failure the request is re-signalled after a 100 ms pause,
                    // retrying with whatever m_args holds then.
                    m_inputEvent.Set();
                }
            }
        }

        protected void StartLoading() => m_inputEvent.Set();

        protected virtual IEntityDB<TEntity, TListView> EntityDB => m_db;

        protected virtual string EntityName => null;

        protected virtual string EntityNamePlural => null;

        protected virtual TEntity CreateEntity() => new();

        protected virtual TEntity GetEntity(Guid id) => EntityDB.Get(id);

        protected virtual void OnLoading()
        { }

        protected virtual void OnLoaded()
        { }

        protected virtual void Reset()
        {
        }

        /// <summary>
        /// Null while DataSource still holds the type rather than a loaded entity.
        /// </summary>
        protected TEntity Entity => m_bdsEntity.DataSource as TEntity;

        protected string GetUsername(Guid userId)
        {
            if (userId == Guid.Empty)
            {
                return string.Empty;
            }

            // An empty id gives an empty string; an id the lookup does not find gives the
            // placeholder text.
            return UserDB.UserFromUserId(userId)?.Name ?? "[Unknown Username]";
        }

        protected LabelControl CreateLabel()
        {
            // A zero maximum height leaves height unbounded, so text wraps within 250 pixels and
            // the label grows downward.
            return new LabelControl
            {
                MaximumSize = new Size(250, 0),
                Font = new Font("Verdana", 8.25F, FontStyle.Bold),
                ForeColor = SystemColors.ControlDarkDark,
                Left = 12,
            };
        }

        protected MemoEdit CreateTextEdit(int lines)
        {
            var memoEdit = new MemoEdit
            {
                Width = 444,
                Margin = new Padding(5),
                Left = 105
            };

            var lineHeight = GetLineHeight(memoEdit, memoEdit.Font);
            // For example, a 13-pixel line height and 3 lines gives a 39-pixel-high editor.
            memoEdit.Height = lineHeight * lines;
            memoEdit.Properties.AllowFocused = false;
            memoEdit.Properties.Appearance.BackColor = Color.White;
            memoEdit.Properties.Appearance.Options.UseBackColor = true;
            memoEdit.Properties.BorderStyle = BorderStyles.Default;
            memoEdit.Properties.ScrollBars = ScrollBars.None;
            memoEdit.Properties.LookAndFeel.Style = LookAndFeelStyle.Flat;
            memoEdit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            memoEdit.Properties.ReadOnly = true;
            return memoEdit;
        }

        private int GetLineHeight(MemoEdit memoEdit, Font font)
        {
            using var graphics = memoEdit.CreateGraphics();
            // Measures a short sample string in the editor's font to get one line's height in
            // pixels, truncated to an int.
            var stringSize = graphics.MeasureString("Ansh", font);
            return (int)stringSize.Height;
        }

        private void OnLanguageChanged(object sender, string culture)
        {
            if (InvokeRequired)
            {
                // The event can arrive on another thread; BeginInvoke moves the update to the UI
                // thread without blocking the thread that raised it.
                BeginInvoke(new Action(ChangeUILanguage));
                return;
            }
            ChangeUILanguage();
        }

        protected void ChangeUILanguage() => OnLanguageChanged();

        protected virtual void OnLanguageChanged()
        { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribes from the service's event so it no longer references this control
                // after disposal.
                LanguageService.LanguageChanged -= OnLanguageChanged;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_bdsEntity = new BindingSource(components);
            m_wpSaving = new ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)m_bdsEntity).BeginInit();
            SuspendLayout();
            m_wpSaving.BarAnimationElementThickness = 2;
            m_wpSaving.BorderStyle = BorderStyles.NoBorder;
            m_wpSaving.ContentAlignment = ContentAlignment.MiddleRight;
            m_wpSaving.Location = new Point(163, 158);
            m_wpSaving.Name = "m_wpSaving";
            m_wpSaving.Padding = new Padding(10);
            m_wpSaving.ShowCaption = false;
            m_wpSaving.ShowDescription = false;
            m_wpSaving.Size = new Size(140, 80);
            m_wpSaving.TabIndex = 0;
            m_wpSaving.Text = "progressPanel";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_wpSaving);
            Name = "CtrlBasePreviewer";
            Size = new Size(536, 383);
            ((System.ComponentModel.ISupportInitialize)m_bdsEntity).EndInit();
            ResumeLayout(false);
        }
    }
}
