using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.Client.Framework
{
    /// <summary>
    /// BaseClass sample implementation of IModule.
    /// This class supports the minumum functionality for a IModule.
    /// Use it only if you would like to implement IModule from an existing class.
    /// IModule and some module data are implemented.
    /// All implementations are virtual.
    /// </summary>
    public class BaseClass : IModule, IDisposable
    {
        /// <summary>
        /// Shared bookkeeping for modules; Dispose is not virtual, so subclasses release their own
        /// resources in DisposeModule.
        /// </summary>
        private readonly Actions _actions;
        private readonly List<IModule> _children;
        private readonly Events _events;
        private string _instanceId;
        private ModuleInfo _moduleInfo;
        private int _threadId;
        private SynchronizationContext _syncContext;
        private bool _isPrimary;
        private static readonly Microsoft.Extensions.Logging.ILogger _msLogger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private bool _isModuleDisposed;
        private bool _isModuleDisposing;

        private IModule _parentModule;

        public BaseClass()
        {
            _isModuleDisposing = false;
            _isModuleDisposed = false;

            _actions = new Actions();
            _events = new Events();
            _children = new List<IModule>();
        }


        // IMODULE
        /// <summary>
        /// Gets or sets the module InstanceId
        /// </summary>
        public string InstanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }

        /// <summary>
        /// Gets or sets the ModuleInfo
        /// </summary>
        public ModuleInfo ModuleInfo
        {
            get { return _moduleInfo; }
            set { _moduleInfo = value; }
        }

        /// <summary>
        /// Gets or sets the ThreadId
        /// </summary>
        public int ThreadId
        {
            get { return _threadId; }
            set { _threadId = value; }
        }

        public SynchronizationContext SyncContext
        {
            get { return _syncContext;}
            set { _syncContext = value; }
        }

        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }

        // CHILD METHODS
        /// <summary>
        /// Adds a module as a child module.
        /// Use if a module needs children modules to function properly.
        /// </summary>
        public void AddChildModule(IModule module)
        {
            if(!_children.Contains(module))
                _children.Add(module);
        }

        public void RemoveChildModule(IModule module)
        {
            if (_children.Contains(module))
                _children.Remove(module);
        }
        public IList<IModule> GetAllChildModules()
        {
            // Returns the live list, so callers that modify it bypass the duplicate check in
            // AddChildModule.
            return _children;
        }
        public void ClearAllChildModules()
        {
            _children.Clear();
        }
        // ACTION METHODS
        /// <summary>
        /// Declares that a module has an action (function) that can be called by external (parent) components.
        /// This allows a module to publish the actions it supports and specify how the action can be called.
        /// Numerous actions can be added.
        /// </summary>
        /// <param name="key">Specifies the name of the action (function).</param>
        /// <param name="actionHandler">
        /// Specifies the projector(action handler).
        /// A projector is a wrapper over the real function.
        /// It is used to call a real function with parameters without knowing the real function name or specfiying parameters 1by1.
        /// It allows all functions to be called with the same exact function signature.
        /// </param>
        /// <param name="invokeRequired">
        /// Specifies if the action should also be launched from the GUI thread.
        /// Use if the action performs GUI functions.
        /// </param>
        public void AddSupportedAction(string key, ActionModuleHandler actionHandler, bool invokeRequired=false)
        {
            _actions.AddSupportedAction(key, actionHandler, invokeRequired);
        }
        /// <summary>
        /// Declares that a module no longer supports an action (function). Numerous actions can be added.
        /// </summary>
        /// <param name="key">Specifies the name of the action (function).</param>
        public void RemoveSupportedAction(string key)
        {
            _actions.RemoveSupportedAction(key);
        }

        /// <summary>
        /// Determines whether the module supports the specified action (function).
        /// </summary>
        /// <param name="key">Specifies the name of the action (function).</param>
        public bool IsActionSupported(string key)
        {
            return _actions.IsActionSupported(key);
        }

        /// <summary>
        /// Invokes the projector(action handler)
        /// which in turns will call the function mapped to it.
        /// </summary>
        /// <param name="key">Specifies the name of the action (function).</param>
        /// <param name="sender">Action caller</param>
        /// <param name="e">Arguments passed from the action caller.</param>
        public EventArgs PerformAction(string key, object sender, EventArgs e)
        {
            return _actions.PerformModuleAction(key, sender, e);
        }

        // EVENTS
        /// <summary>
        /// Declares that a module has an event that can be subscribed by external (parent) components.
        /// This allows a module to publish the events it supports and specify the function that will catch/subscribe that event.
        /// Numerous events can be added.
        /// </summary>
        /// <param name="key">Specifies the name of the event.</param>
        /// <param name="handler">Specifies the function that will catch/subscribe the event.</param>
        public void AddSupportedEvent(string key, EventModuleHandler handler, bool invokeRequired = false)
        {
            _events.AddSupportedEvent(key, handler, invokeRequired);

        }
        /// <summary>
        /// Removes the declaration that a module has an event that can be subscribed by external (parent) components.
        /// Numerous events can be removed.
        /// </summary>
        /// <param name="key">Specifies the name of the event.</param>
        /// <param name="handler">Specifies the function that will catch/subscribe the event.</param>
        public void RemoveSupportedEvent(string key, EventModuleHandler handler)
        {
            _events.RemoveSupportedEvent(key, handler);
        }
        /// <summary>
        /// Removes the declaration that a module has an event that can be subscribed by external (parent) components.
        /// Numerous events can be removed.
        /// </summary>
        /// <param name="key">Specifies the name of the event.</param>
        public void RemoveSupportedEvent(string key)
        {
            _events.RemoveSupportedEvent(key);
        }

        /// <summary>
        /// Determines whether the module supports the specified event.
        /// </summary>
        /// <param name="key">Specifies the name of the event.</param>
        public bool IsEventSupported(string key)
        {
            return _events.IsEventSupported(key);
        }

        /// <summary>
        /// Invokes the function that will catch/subscribe the event to send data to external (parent) components.
        /// </summary>
        /// <param name="key">Specifies the name of the event.</param>
        /// <param name="sender">Action caller</param>
        /// <param name="e">Arguments passed from the action caller.</param>
        public void RaiseSupportedEvent(string key, object sender, EventArgs e)
        {
            this._events.RaiseSupportedEvent(key, sender, e);
        }       

        public void RaiseSupportedEventAsync(string key, object sender, EventArgs e) {
            // Runs on a thread-pool thread and is not awaited, so exceptions and ordering relative
            // to the caller are not reported back.
            Task.Run(() => { RaiseSupportedEvent(key, sender, e); });
        }

        // DATA METHODS
        /// <summary>
        /// Shows/Opens the GUI (UserControl) of the module.
        /// </summary>
        /// <param name="ifShowDlg">If open as a dialog or not</param>
        /// <param name="owner">Dialog owner</param>
        /// <param name="disposeOnClose">if this dialog should dispose the module instance</param>
        public virtual DialogResult ShowUI(bool ifShowDlg, Control owner, bool disposeOnClose = true)
        {
            return DialogResult.None;
        }

        /// <summary>
        /// Hides the GUI (UserControl) of the module.
        /// </summary>
        public virtual void HideUI()
        {
        }
        public virtual void CloseUI()
        {
        }

        /// <summary>
        /// Initializes the module.
        /// When you declare a conditional if statement in this function, you should use the loaded event of the application to raise it.
        /// </summary>
        public virtual void Initialize()
        {
        }
        /// <summary>
        /// Disposes the module.
        /// </summary>
        protected virtual void DisposeModule()
        {
        }
        public bool IsModuleDisposed {
            get => _isModuleDisposed;
            private set => _isModuleDisposed = value;
        }

        public bool IsModuleDisposing {
            get => _isModuleDisposing;
            private set => _isModuleDisposing = value;
        }

        public IModule ParentModule { get => _parentModule; set => _parentModule = value; }

        public void Dispose()
        {
            // Set before clearing actions so that concurrent Action.Invoke calls can see the
            // module going away and children can detect a parent mid-disposal.
            _isModuleDisposing = true;

            try
            {
                // Actions and events are cleared before children are disposed so nothing can call
                // back into this module while it tears down.
                _actions.ClearSupportedActions();
                _events.ClearSupportedEvents();

                // Children are taken from the end and removed before disposing, so a child that
                // removes itself from this list during its own Dispose cannot disturb the loop;
                // the skip check avoids disposing one twice in a cycle.
                while (_children.Count > 0)
                {
                    IModule child = _children[_children.Count - 1];
                    _children.RemoveAt(_children.Count - 1);
                    try
                    {
                        if (child.IsModuleDisposing == false && child.IsModuleDisposed == false)
                            child.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // One failing child is logged and the rest are still disposed.
                        _msLogger.LogError(ex, "Error disposing child module");
                    }
                }
                _children.Clear();

                // Throws if ModuleInfo is null; the outer catch then logs it, and DisposeModule is
                // skipped for that module.
                ModuleInfo.RemoveModule(this);

                // Subclass cleanup runs last, after children are gone and the module is
                // unregistered.
                DisposeModule();

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                _msLogger.LogError(ex, "Error disposing module {ModuleName}", ModuleInfo?.Name ?? "unknown");
            }
            finally
            {
                // The finally block marks the module disposed even when cleanup failed, so a
                // second Dispose call still repeats all steps because no early exit checks the
                // flag.
                _isModuleDisposing = false;
                _isModuleDisposed = true;
            }
        }

        public virtual void RegisterHandlers()
        {
        }
    }
}
