/*
 * Loads the user's SMS numbers and message templates from the server into SMSGlobal, and registers
 * five keyed module events. Two of those keys reload that shared data. The other three are
 * re-raised as static .NET events. Initialize runs both loaders once and then calls
 * RegisterHandlers. The loaders share _locker, and the latest arguments of each re-raised kind
 * stay readable in static properties.
 */
using System;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Main.ContentPanel;
using PELDEBEX.Client.Framework.Main.NewItemPanel;
using PELDEBEX.Client.Framework.Main.Shell;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
    [ModuleAttribute("SMS.Modules.Global")]
    public class SMSGlobalModule :
      BaseClass
    {
        #region Events
        /// <summary>
        /// Static, so subscribers need no reference to the module instance; NavigationChanged
        /// stores its arguments in the property below before raising this.
        /// </summary>
        public static event EventHandler<NavigationChangedEventArgs>? NavigationChangedEvent;
        public static NavigationChangedEventArgs NavigationChangedEventArgs { get; private set; }
        public static event EventHandler<ContentTabChangedEventArgs>? ContentTabChangedEvent;
        public static ContentTabChangedEventArgs ContentTabChangedEventArgs { get; private set; }
        public static event EventHandler<NewItemPanelTabPageChangedEventArgs>? NewItemPanelTabPageChangedEvent;
        public static NewItemPanelTabPageChangedEventArgs NewItemPanelTabPageChangedEventArgs { get; private set; }
        #endregion
        /// <summary>
        /// Serialises the loaders' writes to SMSGlobal, whether they run from Initialize or from a
        /// later keyed event.
        /// </summary>
        private static readonly object _locker = new object();
        public override void Initialize()
        {
            base.Initialize();
            using (var locker = TimedLock.Lock(_locker))
            {
                // The loaders are called directly with EventArgs.Empty, so the shared data is
                // filled before any handler is registered.
                AfterInitializeComponent(Keys.SMSUserPhoneSettings, this, EventArgs.Empty);
                TabPageMessageTemplates(Keys.TabPageMessageTemplates, this, EventArgs.Empty);
            }
            RegisterHandlers();
        }
        #region Registe Event
        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            // The two loader keys let another module request a reload; the other three keys
            // forward typed arguments to the static events.
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(Keys.SMSUserPhoneSettings, new EventModuleHandler(AfterInitializeComponent), true);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(Keys.TabPageMessageTemplates, new EventModuleHandler(TabPageMessageTemplates), true);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(Keys.NavigationChanged, new EventModuleHandler(NavigationChanged), true);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(Keys.SingleSMS, new EventModuleHandler(SingleSMS), true);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(Keys.NewItemPanelTabPage, new EventModuleHandler(NewItemPanelTabPage), true);
        }

        private EventArgs NewItemPanelTabPage(string key, object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if a different EventArgs type arrives under
            // this key; storing before invoking lets subscribers and later readers see the same
            // instance.
            NewItemPanelTabPageChangedEventArgs = (NewItemPanelTabPageChangedEventArgs)e;
            NewItemPanelTabPageChangedEvent?.Invoke(this, NewItemPanelTabPageChangedEventArgs);
            return EventArgs.Empty;
        }

        private EventArgs SingleSMS(string key, object sender, EventArgs e)
        {
            // Same store-then-raise pattern, surfaced as ContentTabChangedEvent.
            ContentTabChangedEventArgs = (ContentTabChangedEventArgs)e;
            ContentTabChangedEvent?.Invoke(this, ContentTabChangedEventArgs);
            return EventArgs.Empty;
        }

        private EventArgs NavigationChanged(string key, Object sender, EventArgs e)
        {
            NavigationChangedEventArgs = (NavigationChangedEventArgs)e;
            NavigationChangedEvent?.Invoke(this, NavigationChangedEventArgs);
            return EventArgs.Empty;
        }

        /// <summary>
        /// Replaces the whole UserSMSNumbers list with a fresh load instead of merging into it.
        /// </summary>
        private EventArgs AfterInitializeComponent(string key, object sender, EventArgs e)
        {
            using var locker = TimedLock.Lock(_locker);
            {
                SMSGlobal.UserSMSNumbers = ServerProvider.Server.UserSMSNumberDB.LoadAll().ToList();
            }
            return EventArgs.Empty;
        }
        private EventArgs TabPageMessageTemplates(string key, object sender, EventArgs e)
        {
            using var locker = TimedLock.Lock(_locker);
            {
                // Sorted ascending by OrderIndex, and ToList runs the query while the lock is
                // held.
                SMSGlobal.MessageTemplates = ServerProvider.Server.SMSTemplateDB.LoadAll().OrderBy(n => n.OrderIndex).ToList();
            }
            return EventArgs.Empty;
        }
        #endregion
    }
}
