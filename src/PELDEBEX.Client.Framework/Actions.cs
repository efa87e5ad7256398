/*
 * Holds one module's table of named actions and offers static helpers that find modules by name
 * through ModuleInfoCollection and run an action on them. A module registers handlers with
 * AddSupportedAction, and callers reach them through PerformAction, which checks IsActionSupported
 * before calling the module's PerformModuleAction. PerformModuleAction looks up the Action wrapper
 * and delegates to its Invoke. Errors are logged and returned as null rather than thrown. The
 * generic overloads build a string key from an item type and a command value, so typed commands
 * use the same lookup.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.Client.Framework
{
    public partial class Actions
    {
        /// <summary>
        /// Keys use the default string comparer, so they are case-sensitive.
        /// </summary>
        private readonly IDictionary<string, Action> _lookup;
        private static readonly Microsoft.Extensions.Logging.ILogger _msLogger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        // METHODS
        public static EventArgs PerformAction(IModule module, string key, object sender, EventArgs e)
        {
            // An unsupported key gives null quietly, before PerformModuleAction would log an
            // error.
            if (!module.IsActionSupported(key))
                return null;

            return module.PerformAction(key, sender, e);
        }

        public static EventArgs PerformAction(string moduleName, string key, object sender, EventArgs e)
        {
            ModuleInfo mInfo = ModuleInfoCollection.InstanceOf()[moduleName];
            if (mInfo == null)
                return null;

            EventArgs result = null;
            // Every instance registered under the name runs the action, but only primary modules'
            // results are kept. If several are primary the last one wins, and with none the result
            // is null even though actions ran.
            for (int i = 0; i < mInfo.NumItems; i++)
            {
                IModule module = mInfo[i];
                EventArgs actionResult = PerformAction(module, key, sender, e);
                if (module.IsPrimary)
                    result = actionResult;
            }

            return result;
        }

        public static EventArgs PerformAction(string moduleName, string instanceId, string key, object sender, EventArgs e)
        {
            ModuleInfo mInfo = ModuleInfoCollection.InstanceOf()[moduleName];
            if (mInfo == null)
                return null;

            for (int i = 0; i < mInfo.NumItems; i++)
            {
                IModule module = mInfo[i];
                // Only the first instance with a matching id runs; no match gives null.
                if (module.InstanceId == instanceId)
                    return PerformAction(module, key, sender, e);
            }

            return null;
        }

        public Actions()
        {
            _lookup = new Dictionary<string, Action>();
        }

        public void AddSupportedAction(string key, ActionModuleHandler actionHandler, bool invokeRequired)
        {
            // A duplicate key is ignored, so the first handler and its invokeRequired setting stay
            // until RemoveSupportedAction.
            if (!_lookup.ContainsKey(key))
                _lookup.Add(key, new Action(actionHandler, invokeRequired));
        }

        public void RemoveSupportedAction(string key)
        {
            _lookup.Remove(key);
        }
        public void ClearSupportedActions()
        {
            _lookup.Clear();
        }
        public bool IsActionSupported(string key)
        {
            return _lookup.ContainsKey(key);
        }

        public EventArgs PerformModuleAction(string key, object sender, EventArgs e)
        {
            try
            {
                if (!IsActionSupported(key)) {
                    _msLogger.LogError("Action not supported: {Key}", key);
                    // Thrown only to reach the catch below, which logs again and returns null.
                    throw new ApplicationException("Action " + key + " is not supported.");
                }

                // Action.Invoke applies the disposal check and the thread marshalling.
                return _lookup[key].Invoke(key, sender, e);
            }
            catch (Exception ex)
            {
                _msLogger.LogError(ex, "Error performing action");
                return null; // Don't throw exception!!
            }
        }
        //OVERLOADS



        private static string BuildCommandKey<TItem, TCommand>(TCommand command)
        {
            // For TItem System.String and a command whose ToString gives Save, the key is
            // "#item=System.String, #command=Save". A module must register that exact string for
            // the generic overloads to find its action.
            return string.Format("#item={0}, #command={1}", typeof(TItem).FullName, command.ToString());
        }

        public static EventArgs PerformAction<TItem, TCommand>(IModule module, TCommand command, object sender, EventArgs e)
        {
            return Actions.PerformAction(module, BuildCommandKey<TItem, TCommand>(command), sender, e);
        }

        public static EventArgs PerformAction<TItem, TCommand>(string moduleName, TCommand command, object sender, EventArgs e)
        {
            return Actions.PerformAction(moduleName, BuildCommandKey<TItem, TCommand>(command), sender, e);
        }

        public static EventArgs PerformAction<TItem, TCommand>(string moduleName, string instanceId, TCommand command, object sender, EventArgs e)
        {
            return Actions.PerformAction(moduleName, instanceId, BuildCommandKey<TItem, TCommand>(command), sender, e);
        }
    }
}
