/*
 * Holds the handlers attached to one event and calls each of them with the key, sender and
 * arguments passed to Invoke. When created with invokeRequired, it captures the creating thread's
 * synchronization context and, if raised from another thread, sends every handler through that
 * context. Otherwise, a handler whose target implements ISyncContext is sent to that target's own
 * context. Handlers are added without duplicates and removed only when present. Each handler call
 * has its own try block, so one failure or a disposed target does not stop the rest.
 */
using System;
using System.Threading;
using System.Reflection;
using System.Runtime.CompilerServices;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;

#nullable enable
namespace PELDEBEX.Client.Framework
{
    /// <summary>
    /// 事件処理程序类
    /// </summary>
    public partial class Event
    {
        private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// These three fields are set only in the constructor and are read by Invoke.
        /// </summary>
        private readonly bool _RequireInvoked;
        private readonly SynchronizationContext? _SyncContext;
        private readonly int _SyncThreadId;
        
        /// <summary>
        /// Constructor method.
        /// </summary>
        /// <param name="invokeRequired">Indicate if the invocation needs the Windows thread.</param>
        public Event(bool invokeRequired)
        {
            this._RequireInvoked = invokeRequired;
            
            // When invokeRequired is false, the context stays null and the thread id stays 0, so
            // the first dispatch branch in Invoke is never taken.
            if (invokeRequired)
            {
                _SyncContext = SynchronizationContext.Current;
                _SyncThreadId = Thread.CurrentThread.ManagedThreadId;
            }
        }

        private event EventModuleHandler? OnEventFired;

        /// <summary>
        /// Attach the event handler.
        /// </summary>
        /// <param name="handler"></param>
        public void AddHandler(EventModuleHandler handler)
        {
            // Delegate equality compares both target and method, so the same method on the same
            // object is attached only once.
            if (OnEventFired is not null)
            {
                // 检查是否已附加
                foreach (var _handler in OnEventFired.GetInvocationList())
                {
                    if ((EventModuleHandler)_handler == handler) return;
                }
            }
            
            OnEventFired += handler;
        }

        /// <summary>
        /// Dis-attach the event handler.
        /// </summary>
        public void RemoveHandler(EventModuleHandler handler)
        {
            // Removing a handler that was never attached does nothing.
            if (OnEventFired is null) return;
            
            // 仅在已附加时移除
            foreach (Delegate _handler in OnEventFired.GetInvocationList())
            {
                if (_handler.Equals(handler))
                {
                    OnEventFired -= handler;
                    break;
                }
            }
        }

        public void Clear()
        {
            if (OnEventFired is null) return;
            
            // 多播委托，逐个移除处理器
            foreach (Delegate _handler in OnEventFired.GetInvocationList())
            {
                // GetInvocationList returns an array snapshot, so removing entries from the event
                // does not disturb this loop.
                OnEventFired -= ((EventModuleHandler)_handler);
            }
        }

        public void Invoke(string key, object? sender, EventArgs e)
        {
            if (OnEventFired is null) return;
            
            // Dispatch iterates a snapshot, so handlers added or removed during dispatch do not
            // affect the current pass.
            foreach (Delegate _handler in OnEventFired.GetInvocationList())
            {
                try
                {
                    // 如果是IModule对象并已释放，则跳过
                    if (_handler.Target is IModule mini && mini.IsModuleDisposed)
                    {
                        continue;
                    }
                    
                    // 如果当前线程不是创建线程且我们需要同步调用
                    if (_RequireInvoked && _SyncContext != null && 
                        Thread.CurrentThread.ManagedThreadId != _SyncThreadId)
                    {
                        // For example, an Event created with invokeRequired on UI thread 1 and
                        // raised from pool thread 7 runs the handler on thread 1 through the
                        // captured context, and Send blocks thread 7 until the handler finishes.
                        _logger.LogDebug("调用事件处理器: {Key}, {Handler}, {Sender}", key, _handler.Method.DeclaringType.Name, sender?.GetType().Name ?? string.Empty);
                        
                        // 使用同步上下文在创建线程上执行处理器
                        _SyncContext.Send(state =>
                        {
                            ((EventModuleHandler)_handler)(key, sender, e);
                        }, null);
                        
                        // Continuing here keeps the handler from also being called directly below.
                        continue;
                    }
                    
                    // 如果目标实现了ISyncContext接口，使用目标对象的同步上下文
                    var target_M = _handler.Target as ISyncContext;
                    
                    // This branch applies when invokeRequired was false or no context was
                    // captured; a handler on a form created on thread 1 but raised on thread 7 is
                    // sent through that form's SyncContext.
                    if (target_M != null && 
                        Thread.CurrentThread.ManagedThreadId != target_M.ThreadId)
                    {
                        _logger.LogDebug("调用事件处理器: {Key}, {Handler}, {Sender}", key, _handler.Method.DeclaringType.Name, sender?.GetType().Name ?? string.Empty);
                        
                        // Send is synchronous, so Invoke waits for the handler on the target's
                        // thread before moving to the next handler.
                        target_M.SyncContext.Send(state => 
                        {
                            ((EventModuleHandler)_handler)(key, sender, e);
                        }, null);
                        
                        continue;
                    }
                    
                    // 直接调用
                    _logger.LogDebug("调用事件处理器: {Key}, {Handler}, {Sender}", key, _handler.Method.DeclaringType.Name, sender?.GetType().Name ?? string.Empty);
                    ((EventModuleHandler)_handler)(key, sender, e);
                }
                catch (Exception ex)
                {
                    // A failing handler is logged and the loop moves on, so Invoke itself does not
                    // throw.
                    _logger.LogError(ex,$"Event handle error.");
                }
            }
        }
    }
}
