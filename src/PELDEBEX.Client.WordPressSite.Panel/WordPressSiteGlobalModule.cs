/*
 * Keeps WordPressGlobal.WordPressConfig, the source of the WordPress panel's site URL, in step
 * with the server's WordPress account record. The config is loaded once during initialization and
 * reloaded each time the global-info-changed event is raised.
 */
#region

using System;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.Utils.Common;

#endregion

namespace PELDEBEX.Client.WordPressSite.Panel;

/// <summary>
///全局消息的模块
/// </summary>
[Module("WordPressSite.Modules.Global")]
public sealed class WordPressSiteGlobalModule : BaseClass
{
    private static readonly object QueueLock = new object();

    #region object's Function

    /// <summary>
    ///初始化
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
        using (TimedLock.Lock(QueueLock))
        {
            // Loads the config once up front, so it is set before any change event arrives.
            Module_OnModuleCreated(ModuleInfoCollection.Event_GlobalGlobalInfoChanged, this, EventArgs.Empty);
        }

        RegisterHandlers();
    }

    /// <summary>
    /// 注册使用的事件
    /// </summary>
    public override void RegisterHandlers()
    {
        base.RegisterHandlers();

        // Every later global-info change reruns the same loader.
        ModuleInfoCollection.DefaultModule.AddSupportedEvent(ModuleInfoCollection.Event_GlobalGlobalInfoChanged,
            Module_OnModuleCreated, true);

    }

    /// <summary>事件：全局信息变化</summary>
    private EventArgs Module_OnModuleCreated(string a, object b, EventArgs e)
    {

        using (TimedLock.Lock(QueueLock))
        {
            // The null-conditional leaves the config null when no account record exists, and the
            // panel then skips loading any page.
            WordPressGlobal.WordPressConfig = ServerProvider.Server.WordPressAccountDB
                    .Get()?.Config;
        }

        return EventArgs.Empty;
    }



    #endregion
}
