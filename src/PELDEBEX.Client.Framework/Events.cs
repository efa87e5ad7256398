/*
 * Keeps per-key event registrations for a module and offers static helpers that route the same
 * calls by module name. Each static method looks the name up in the ModuleInfoCollection
 * singleton, walks its instances and hands the call to an IModule, usually the first one whose
 * IsPrimary is set. Modules registered under a name therefore only receive static calls once a
 * primary instance exists. The instance methods keep a dictionary from key to Event: adding
 * creates the entry on first use, removing clears it first, and raising looks the key up and
 * invokes it, logging rather than rethrowing any exception.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Framework
{
    public class Events
    {
        private static readonly ILogger logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// One Event per key. A key stays present from its first AddSupportedEvent until
        /// RemoveSupportedEvent(key) or ClearSupportedEvents runs, even after all of its handlers
        /// have been removed.
        /// </summary>
        private readonly IDictionary<string, Event> mEvents;

        public Events()
        {
            mEvents = new Dictionary<string, Event>();
        }

        #region Static Methods
        public static void AddSupportedEvent(string moduleName, string key, EventModuleHandler handler)
        {
            ModuleInfo moduleInfo = ModuleInfoCollection.InstanceOf()[moduleName];

            for (int i = 0; i < moduleInfo.NumItems; ++i)
            {
                IModule module = moduleInfo[i];

                // Only the first primary instance gets the handler, and always with invokeRequired
                // false. When no instance is primary, the call does nothing.
                if (module.IsPrimary)
                {
                    module.AddSupportedEvent(key, handler, false);
                    break;
                }
            }
        }

        public static void RemoveSupportedEvent(string moduleName, string key, EventModuleHandler handler)
        {
            ModuleInfo moduleInfo = ModuleInfoCollection.InstanceOf()[moduleName];

            for (int i = 0; i < moduleInfo.NumItems; ++i)
            {
                IModule module = moduleInfo[i];

                if (module.IsPrimary)
                {
                    module.RemoveSupportedEvent(key, handler);
                    break;
                }
            }
        }

        public static void RemoveSupportedEvent(string moduleName, string key)
        {
            ModuleInfo moduleInfo = ModuleInfoCollection.InstanceOf()[moduleName];

            for (int i = 0; i < moduleInfo.NumItems; ++i)
            {
                IModule module = moduleInfo[i];

                // Drops the whole key on the first primary instance, not just one handler.
                if (module.IsPrimary)
                {
                    module.RemoveSupportedEvent(key);
                    break;
                }
            }
        }

        public static bool IsEventSupported(string moduleName, string key)
        {
            ModuleInfo moduleInfo = ModuleInfoCollection.InstanceOf()[moduleName];

            for (int i = 0; i < moduleInfo.NumItems; ++i)
            {
                IModule module = moduleInfo[i];

                if (module.IsPrimary)
                {
                    // The answer comes from the first primary instance only. With no primary
                    // instance the loop ends and false is returned, even if another instance
                    // registered the key.
                    return module.IsEventSupported(key);
                }
            }

            return false;
        }

        /// <summary>
        /// With ifOnlyPrimary false every instance is raised. With it true, only the first primary
        /// instance is raised, then the loop stops.
        /// </summary>
        public static void RaiseSupportedEvent(string moduleName, string key, bool ifOnlyPrimary, object sender, EventArgs e)
        {
            ModuleInfo moduleInfo = ModuleInfoCollection.InstanceOf()[moduleName];

            for (int i = 0; i < moduleInfo.NumItems; ++i)
            {
                IModule module = moduleInfo[i];

                if (ifOnlyPrimary && module.IsPrimary)
                {
                    module.RaiseSupportedEvent(key, sender, e);
                    break;
                }
                else if (!ifOnlyPrimary)
                {
                    module.RaiseSupportedEvent(key, sender, e);
                }
            }
        }

        /// <summary>
        /// Shorthand that passes ifOnlyPrimary as true, as described on the overload
        /// above.
        /// </summary>
        public static void RaiseSupportedEvent(string moduleName, string key, object sender, EventArgs e)
        {
            RaiseSupportedEvent(moduleName, key, true, sender, e);
        }
        #endregion

        #region Instance Methods
        public void AddSupportedEvent(string key, EventModuleHandler handler, bool invokeRequired)
        {
            Event _event;
            // invokeRequired only takes effect when the key is new. Adding a handler to an
            // existing key reuses its Event, so a later call passing true for a key created with
            // false keeps the original setting.
            if (!mEvents.ContainsKey(key))
            {
                _event = new Event(invokeRequired);
                mEvents.Add(key, _event);
            }
            else
            {
                _event = mEvents[key];
            }

            _event.AddHandler(handler);
        }

        public void RemoveSupportedEvent(string key, EventModuleHandler handler)
        {
            // An unknown key is ignored. The key stays registered even if this removes its last
            // handler, so IsEventSupported still returns true.
            if (mEvents.TryGetValue(key, out Event _event))
            {
                _event.RemoveHandler(handler);
            }
        }

        public void RemoveSupportedEvent(string key)
        {
            // The Event is cleared before its entry is removed, so its handlers are released
            // first. An unknown key is a no-op.
            if (mEvents.ContainsKey(key))
            {
                mEvents[key].Clear();
                mEvents.Remove(key);
            }
        }

        public void ClearSupportedEvents()
        {
            foreach (Event _event in mEvents.Values)
            {
                _event.Clear();
            }
            mEvents.Clear();
        }

        public bool IsEventSupported(string key)
        {
            return mEvents.ContainsKey(key);
        }

        public void RaiseSupportedEvent(string key, object sender, EventArgs e)
        {
            // Any exception, including one thrown from Invoke, is logged and swallowed, so callers
            // cannot tell whether raising failed. An unsupported key returns quietly.
            try
            {
                if (!IsEventSupported(key))
                    return;

                mEvents[key].Invoke(key, sender, e);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Exception in RaiseSupportedEvent");
            }
        }
        #endregion
    }
}
