/*
 * Wraps one registered action handler so it can be called from any thread. The constructor can
 * record the creating thread's SynchronizationContext and thread id. Invoke then either sends the
 * call back to that context, or to the target module's own SyncContext when the target implements
 * ISyncContext, or calls the handler directly. Calls to a module that is already disposed are
 * skipped, and handler failures are logged and turned into a null result.
 */
using System;
using System.Reflection;
using System.Threading;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.Client.Framework
{
    public partial class Action
    {
        /// <summary>
        /// True only when the constructor also captured the creating thread's context and id for
        /// Invoke to marshal back to.
        /// </summary>
        private readonly bool _invokeRequired;
        private readonly SynchronizationContext _syncContext;
        private readonly int _threadId;
        private readonly ActionModuleHandler _handler;
        private static readonly Microsoft.Extensions.Logging.ILogger _msLogger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        public ActionModuleHandler Handler => _handler;


        public Action(ActionModuleHandler handler, bool invokeRequired)
        {

            _handler = handler;
            this._invokeRequired = invokeRequired;
            if (invokeRequired)
            {
                // Taken from the thread that builds the Action, so a GUI action must be registered
                // on the GUI thread; on a thread with no context this stays null and Invoke skips
                // the first marshalling branch.
                _syncContext = SynchronizationContext.Current;
                _threadId = Thread.CurrentThread.ManagedThreadId;
            }
        }

        // // INTERFACE FUNCTIONS
        public EventArgs Invoke(string key, object sender, EventArgs e)
        {
            // This throw sits outside the try, so unlike handler failures it reaches the caller.
            if (Handler == null)
            {
                throw new ApplicationException("Action "  + key + " is not supported.");
            }

            try
            {
                // Ignore action invocation if module is being disposed
                var module = Handler.Target as IModule;
                // A disposed target returns null without running the handler; a handler whose
                // target is not an IModule always runs.
                if (module?.IsModuleDisposed == true)
                    return null;

                if (this._invokeRequired && this._syncContext != null) {
                    // Cross-thread case: use SynchronizationContext for marshalling
                    if (Thread.CurrentThread.ManagedThreadId != _threadId)
                    {
                        _msLogger.LogDebug("Executing action: {Key} on {ModuleName} -> {SenderType}", key, Handler.Method.DeclaringType?.Name, sender == null ? string.Empty : sender.GetType().Name);
                        EventArgs actionResult = null;
                        // Send blocks until the handler has run on the captured context, so
                        // actionResult is set before it is returned.
                        _syncContext.Send(state => {
                            actionResult = Handler(key, sender, e);
                        }, null);
                        return actionResult;
                    }
                }

                // Reached when the first branch did not marshal, for example when invokeRequired
                // is false or the call is already on the captured thread; the module's own
                // ThreadId and SyncContext then decide.
                if (Handler.Target is ISyncContext)
                {
                    // Marshal to the module's own thread through ISyncContext.SyncContext
                    ISyncContext syncContextModule = (ISyncContext)Handler.Target;
                    if (syncContextModule != null && Thread.CurrentThread.ManagedThreadId != syncContextModule.ThreadId)
                    {
                        _msLogger.LogDebug("Executing action: {Key} on {ModuleName} -> {SenderType}", key, Handler.Method.DeclaringType?.Name, sender == null ? string.Empty : sender.GetType().Name);
                        EventArgs actionResult = null;
                        syncContextModule.SyncContext.Send(state => {
                            actionResult = Handler(key, sender, e);
                        }, null);
                        return actionResult;
                    }
                }

                _msLogger.LogDebug("Executing action: {Key} on {ModuleName} -> {SenderType}", key, Handler.Method.DeclaringType?.Name, sender == null ? string.Empty : sender.GetType().Name);
                return Handler(key, sender, e);
            }
            catch (Exception ex)
            {
                // Handler and marshalling failures both become null, so callers cannot tell them
                // apart from a handler that returns null.
                _msLogger.LogError(ex, "Error executing action");
                return null; // Don't throw exception!!
            }
        }
    }
}
