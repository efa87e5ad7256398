/*
 * Provides the user-control version of the module base class. It has the same action and event
 * registries, child-module list, parent link, disposal order, and captured creation thread and
 * synchronization context as the form version. Instead of opening a window, ShowUI docks the
 * control to fill an owner control and brings it to the front. HideUI and CloseUI only detach the
 * control from its parent and never dispose it. FullyPainted is raised on the first paint, without
 * any resizing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

#nullable enable
namespace PELDEBEX.Client.Framework
{
    /// <summary>
    /// 表单模块基类
    /// </summary>
    public class BaseUserControl : XtraUserControl, IModule, ISyncContext
    {
        /// <summary>
        /// The logger category is BaseUserControl even in derived controls, because this static
        /// initializer runs in BaseUserControl's type constructor.
        /// </summary>
        private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly Actions _Actions;
        /// <summary>
        /// Dispose tears these children down in reverse order of addition.
        /// </summary>
        private readonly IList<IModule> _ChildModules;
        private readonly Events _Events;
        private IModule? _ParentModule;
        private bool _ModuleDisposed;
        private bool _ModuleDisposing;
        
        /// <summary>
        /// Construct the control on the UI thread; Event.Invoke sends calls for handlers on this
        /// control back to that thread through the captured context.
        /// </summary>
        protected BaseUserControl()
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
        /// This flag is never reset, so FullyPainted fires once for the life of the control.
        /// </summary>
        private bool _painted;

        /// <summary>
        /// Intercepts the WndProc method.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // 0xf is the Win32 WM_PAINT message; the event fires after the base class has handled
            // the first one.
            if (m.Msg == 0xf && !_painted)
            {
                _painted = true;
                // Handlers receive null as their EventArgs.
                _fullyPainted?.Invoke(this, null);
            }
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
            // Adding a module that is already present has no effect.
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
            // The returned list is the same one that Dispose empties, not a snapshot.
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

        public EventArgs PerformAction(string key, object sender, EventArgs e)
        {
            // The result comes straight from Actions.PerformModuleAction.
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
            // This is fire-and-forget on the thread pool; handler exceptions never reach the
            // caller.
            Task.Run(() => RaiseSupportedEvent(key, sender, e));
        }

        /// <summary>
        /// Show the UI.
        /// </summary>
        public DialogResult ShowUI(bool ifShowDlg, Control owner, bool disposeOnClose = true)
        {
            // The control is moved only when it is not already a child of owner. In that case
            // owner must not be null, because its Controls collection is used.
            if (this.Parent == null || this.Parent != owner)
            {
                // The control is detached from any current parent before it is added to the new
                // one.
                HideUI();
                // Fill docking makes the control take up the owner's whole client area.
                this.Dock = DockStyle.Fill;
                owner.Controls.Add(this);
            }

            // BringToFront raises the control above its siblings, so among several modules docked
            // in the same owner, the one shown last covers the others.
            this.BringToFront();
            
            // The control is never shown modally, so ShowUI always returns None.
            return System.Windows.Forms.DialogResult.None;
        }
                    
        /// <summary>
        /// Hide the UI.
        /// </summary>
        public void HideUI()
        {
            // A control without a parent is left alone.
            if (this.Parent != null && this.Parent.Controls.Contains(this))
            {
                this.Parent.Controls.Remove(this);
            }
        }

        /// <summary>
        /// Close the UI.
        /// </summary>
        public void CloseUI()
        {
            // Closing only detaches the control. It stays undisposed and can be shown again, so
            // disposal must be requested separately.
            this.HideUI();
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

        /// <summary>
        /// Follows the same teardown order as the form version, but here a missing ModuleInfo is
        /// logged instead of being skipped silently.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag is raised for the whole teardown and cleared in the finally block.
            IsModuleDisposing = true;

            try
            {
                // 取消注册所有支持的活动和事件
                _Actions.ClearSupportedActions();
                _Events.ClearSupportedEvents();

                // 先处理资源释放
                while (_ChildModules.Count > 0)
                {
                    // The last child is taken and removed before it is disposed, so a child that
                    // detaches itself from this parent finds nothing left to remove.
                    IModule _module = _ChildModules[_ChildModules.Count - 1];
                    _ChildModules.RemoveAt(_ChildModules.Count - 1);
                    try
                    {
                        // A child that is already being disposed or already disposed is skipped.
                        if (!_module.IsModuleDisposing && !_module.IsModuleDisposed)
                        {
                            _module.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // One child's failure is logged without stopping the others.
                        _logger.LogError(ex, $"删除二级模块失败.");
                    }
                }

                // 清空子模块列表
                _ChildModules.Clear();
                
                // 从父模块移除
                if (this.ModuleInfo == null)
                {
                    _logger.LogError("模块 {ModuleType} 的 ModuleInfo 为空，无法从父模块移除.", this.GetType().Name);
                }
                else
                {
                    this.ModuleInfo.RemoveModule(this);
                }


                // 释放窗体资源
                DisposeModule();
                // Derived cleanup in DisposeModule runs before the control's own resources are
                // released.
                base.Dispose(disposing);

                // 强制垃圾回收，确保资源及时释放
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                // The message names the runtime type, because ModuleInfo may be null at this
                // point.
                _logger.LogError(ex, $"关闭 {this.GetType()} 模块失败.");
            }
            finally
            {
                IsModuleDisposing = false;
                // The finally block marks the control disposed regardless of whether any step
                // threw.
                IsModuleDisposed = true;
            }
        }

        #endregion

        #region 窗体同步机制
        
        /// <summary>
        /// This is the id of the constructing thread, which Event.Invoke checks against the raising
        /// thread.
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
