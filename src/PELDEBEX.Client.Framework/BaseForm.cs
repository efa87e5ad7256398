/*
 * Provides a DevExpress form base class that also works as a module. Each form keeps its own
 * registry of actions and events, a list of child modules and a parent link. It also records the
 * thread and synchronization context it was created on, so that event dispatch can send calls back
 * to that thread. Registration methods only forward to the Actions and Events objects, and ShowUI
 * opens the form either modally or modelessly. On its first paint the form raises FullyPainted and
 * shrinks itself to fit the screen's working area. Disposal clears the registries, disposes child
 * modules starting with the last one added, detaches from its ModuleInfo and then runs the normal
 * WinForms disposal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Extensions.Logging;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Library.WindowsAPI;
using PELDEBEX.Utils.Common;

#nullable enable
namespace PELDEBEX.Client.Framework
{
    /// <summary>
    /// 表单模块基类
    /// </summary>
    public class BaseForm : XtraForm, IModule, ISyncContext
    {
        /// <summary>
        /// The logger is shared by every instance, and its category is BaseForm even for derived
        /// forms, because this static initializer runs in BaseForm's own type constructor.
        /// </summary>
        private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly Actions _Actions;
        /// <summary>
        /// Child modules are kept in the order they were added, and Dispose walks this list from
        /// the end.
        /// </summary>
        private readonly IList<IModule> _ChildModules;
        private readonly Events _Events;
        /// <summary>
        /// Only Dispose(bool) sets these two flags; the parent module's disposal loop and
        /// Event.Invoke read them to skip a module that is already torn down.
        /// </summary>
        private bool _ModuleDisposed;
        private bool _ModuleDisposing;
        private IModule? _ParentModule;
        
        /// <summary>
        /// The constructing thread is recorded as the form's owning thread, so construct the form
        /// on the UI thread; on a thread without a synchronization context, SyncContext stays null.
        /// </summary>
        protected BaseForm()
        {
            IsModuleDisposing = false;
            IsModuleDisposed = false;
            _Actions = new Actions();
            _Events = new Events();
            _ChildModules = new List<IModule>();
            
            // 记录创建线程的ID
            _SyncThreadId = Thread.CurrentThread.ManagedThreadId;
            
            // 获取并保存当前线程的同步上下文
            _SyncContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// This is the backing delegate for FullyPainted; WndProc invokes it at most once.
        /// </summary>
        private EventHandler? _fullyPainted;

        /// <summary>
        /// Occurs when the form is fully painted.
        /// </summary>
        public event EventHandler FullyPainted
        {
            add => _fullyPainted += value;
            remove => _fullyPainted -= value;
        }

        /// <summary>
        /// This flag is set on the first paint and never reset, so FullyPainted and the resize each
        /// happen once per instance.
        /// </summary>
        private bool _painted;

        /// <summary>
        /// Intercepts the WndProc method.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The base class handles the message first, so the paint has already been processed
            // when FullyPainted fires.
            base.WndProc(ref m);

            // 0xf is the Win32 WM_PAINT message.
            if (m.Msg == 0xf && !_painted)
            {
                _painted = true;
                // Handlers receive null instead of an EventArgs instance, so they must not
                // dereference their second argument.
                _fullyPainted?.Invoke(this, null);
                AdjustDimensions();
            }
        }

        /// <summary>
        /// Scales the form down by a single factor, the smaller of working-area width over form
        /// width and working-area height over form height, so both sides fit and the aspect ratio
        /// is kept. For example, a 2400x1040 form on a 1920x1040 working area gives factors 0.8 and
        /// 1.0. The form becomes 1920x832 and is placed 104 pixels below the working area's top.
        /// </summary>
        protected void AdjustDimensions()
        {
            var workingArea = Screen.GetWorkingArea(this);
            double width = Size.Width;
            double height = Size.Height;
            double xFactor = workingArea.Width / width;
            double yFactor = workingArea.Height / height;
            double factor = xFactor < yFactor ? xFactor : yFactor;

            // A factor above 1 means the form already fits in both directions. A factor of exactly
            // 1 still continues, keeping the size but re-centering the form.
            if (factor > 1)
            {
                return;
            }

            Width = (int)(factor * Width);
            Height = (int)(factor * Height);
            // Centering is offset by the working area's Left and Top, so it stays correct on a
            // monitor that does not start at the origin.
            Location = new Point(workingArea.Left + (workingArea.Width - Width) / 2, workingArea.Top + (workingArea.Height - Height) / 2);
        }

        #region IModule 回调服务
        private string? _InstanceId;
        private ModuleInfo? _ModuleInfo;
        private bool _IsPrimary;
        public string? InstanceId
        {
            get { return _InstanceId; }
            set => _InstanceId = value;
        }
        
        public ModuleInfo? ModuleInfo
        {
            get { return _ModuleInfo; }
            set => _ModuleInfo = value;
        }

        public bool IsPrimary
        {
            get => _IsPrimary;
            set => _IsPrimary = value;
        }
        
        /// <summary>
        /// 添加子模块
        /// </summary>
        public void AddChildModule(IModule module)
        {
            // A module that is already in the list is not added again.
            if (!_ChildModules.Contains(module))
            {
                _ChildModules.Add(module);
            }
        }

        /// <summary>
        /// 移除子模块
        /// </summary>
        public void RemoveChildModule(IModule module)
        {
            if (_ChildModules.Contains(module))
            {
                _ChildModules.Remove(module);
            }
        }

        /// <summary>
        /// 获取所有子模块
        /// </summary>
        public IList<IModule> GetAllChildModules()
        {
            // Returns the live list rather than a copy, so changes made by the caller affect this
            // module's children and what Dispose will tear down.
            return _ChildModules;
        }

        /// <summary>
        /// 清空所有子模块
        /// </summary>
        public void ClearAllChildModules()
        {
            _ChildModules.Clear();
        }

        /// <summary>
        /// Add the supported action.
        /// </summary>
        public void AddSupportedAction(string key, ActionModuleHandler actionHandler, bool invokeRequired = false)
        {
            _Actions.AddSupportedAction(key, actionHandler, invokeRequired);
        }

        public void RemoveSupportedAction(string key)
        {
            _Actions.RemoveSupportedAction(key);
        }

        public bool IsActionSupported(string key)
        {
            return _Actions.IsActionSupported(key);
        }

        /// <summary>
        /// Returns whatever Actions.PerformModuleAction produces; how an unknown key is handled is
        /// decided there.
        /// </summary>
        public EventArgs PerformAction(string key, object sender, EventArgs e)
        {
            return _Actions.PerformModuleAction(key, sender, e);
        }

        /// <summary>
        /// Add the supported event.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="handler"></param>
        /// <param name="invokeRequired">Indicate if the Windows Thread is needed for the invocation.</param>
        public void AddSupportedEvent(string key, EventModuleHandler handler, bool invokeRequired = false)
        {
            _Events.AddSupportedEvent(key, handler, invokeRequired);
        }

        public void RemoveSupportedEvent(string key, EventModuleHandler handler)
        {
            _Events.RemoveSupportedEvent(key, handler);
        }

        public void RemoveSupportedEvent(string key)
        {
            _Events.RemoveSupportedEvent(key);
        }

        public bool IsEventSupported(string key)
        {
            return _Events.IsEventSupported(key);
        }

        public void RaiseSupportedEvent(string key, object sender, EventArgs e)
        {
            _Events.RaiseSupportedEvent(key, sender, e);
        }

        /// <summary>
        /// 异步触发支持的事件
        /// </summary>
        /// <param name="key">事件键值</param>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        public void RaiseSupportedEventAsync(string key, object sender, EventArgs e)
        {
            // The event is raised on a thread-pool thread, and this method returns immediately
            // without waiting for the handlers or observing their exceptions.
            Task.Run(() => RaiseSupportedEvent(key, sender, e));
        }

        /// <summary>
        /// Show the UI.
        /// </summary>
        public DialogResult ShowUI(bool ifShowDlg, Control owner, bool disposeOnClose = true)
        {
            // 确保窗体不是最小化状态
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            // 确保窗口居中显示
            Common.CenterFormStartPosition(this, Client.Global.Global.FrmMain);

            // A form that is already visible is neither shown again nor made modal; it is only
            // brought to the top below.
            if (!Visible)
            {
                if (ifShowDlg)
                {
                    try
                    {
                        // ShowDialog blocks until the form closes and returns how it was closed.
                        return owner == null ? ShowDialog() : ShowDialog(owner);
                    }
                    finally
                    {
                        // This parameterless Dispose runs the Dispose(bool) override, so the full
                        // module teardown happens and the form cannot be shown again; pass false
                        // to keep it for reuse.
                        if (disposeOnClose)
                        {
                            base.Dispose();
                        }
                    }
                }

                if (owner == null)
                    Show();
                else
                    Show(owner);
            }

            // The modeless path falls through to here. The check avoids using Handle on a form
            // that was disposed while it was being shown.
            if (!IsDisposed)
            {
                WindowsAPI.BringWindowToTop(Handle);
            }

            // The modeless and already-visible cases both return None.
            return DialogResult.None;
        }

        /// <summary>
        /// Hide the UI.
        /// </summary>
        public void HideUI()
        {
            Hide();
        }

        /// <summary>
        /// Close the UI.
        /// </summary>
        public void CloseUI()
        {
            try
            {
                // An exception from Close is logged and swallowed, so callers get no signal that
                // closing failed.
                Close();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "CloseUI() Error");
            }
        }

        /// <summary>
        /// Initialize the module.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Dispose the module.
        /// </summary>
        protected virtual void DisposeModule()
        {
        }

        public bool IsModuleDisposed
        {
            get => _ModuleDisposed;
            private set => _ModuleDisposed = value;
        }

        public bool IsModuleDisposing
        {
            get => _ModuleDisposing;
            private set => _ModuleDisposing = value;
        }

        public IModule? ParentModule
        {
            get => _ParentModule;
            set => _ParentModule = value;
        }
             
        /// <summary>
        /// Register supported actions and events.
        /// </summary>
        public virtual void RegisterHandlers()
        {
        }

        /// <summary>
        /// Tears the module down in a fixed order: handlers first, then child modules, then the
        /// link to ModuleInfo, then derived cleanup, and finally the WinForms resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // While this flag is set, other code reading this module's state sees it as
            // mid-teardown.
            IsModuleDisposing = true;

            try
            {
                // 取消注册所有支持的活动和事件
                _Actions.ClearSupportedActions();
                _Events.ClearSupportedEvents();

                // 先处理资源释放
                while (_ChildModules.Count > 0)
                {
                    // Each child is taken from the end and removed before it is disposed. If the
                    // child then removes itself from its parent, RemoveChildModule finds nothing
                    // and leaves the list unchanged.
                    IModule _module = _ChildModules[_ChildModules.Count - 1];
                    _ChildModules.RemoveAt(_ChildModules.Count - 1);
                    try
                    {
                        // A child whose teardown has already started or finished is skipped, so it
                        // is not disposed a second time.
                        if (!_module.IsModuleDisposing && !_module.IsModuleDisposed)
                        {
                            _module.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing child is logged and the loop continues with the remaining
                        // children.
                        _logger.LogError(ex, $"删除二级模块失败.");
                    }
                }

                // 清空子模块列表
                _ChildModules.Clear();

                // 从父模块移除
                this.ModuleInfo?.RemoveModule(this);

                // 释放窗体资源
                DisposeModule();
                // DisposeModule runs before base.Dispose, so derived cleanup still has access to
                // live controls.
                base.Dispose(disposing);

                // 强制垃圾回收，确保资源及时释放
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                // Any failure is logged and not rethrown, so Dispose does not throw out of this
                // method.
                _logger.LogError(ex, $"关闭 {this.ModuleInfo?.Name ?? "未知模块类型"} 模块失败.");
            }
            finally
            {
                IsModuleDisposing = false;
                // The finally block marks the module disposed even when a step above failed.
                IsModuleDisposed = true;
            }
        }

        #endregion
        
        #region 窗体同步机制
        
        /// <summary>
        /// Event.Invoke compares this thread id with the calling thread to decide whether to send a
        /// handler through SyncContext.
        /// </summary>
        private readonly int _SyncThreadId;
        private readonly SynchronizationContext? _SyncContext;
        
        /// <summary>
        /// 获取创建此对象的线程ID
        /// </summary>
        public int ThreadId => _SyncThreadId;
        
        /// <summary>
        /// 获取同步上下文
        /// </summary>
        public SynchronizationContext? SyncContext => _SyncContext;
        #endregion
    }
}
