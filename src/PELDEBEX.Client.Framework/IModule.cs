/*
 * Declares the contract for disposable modules arranged in a parent-child tree, each exposing
 * string-keyed actions and events plus a Windows Forms UI that can be shown, hidden or closed.
 * Callers register handlers under a key, check support with IsActionSupported or IsEventSupported,
 * then perform the action or raise the event by that same key. Both handler delegates receive the
 * key with sender and arguments, so one handler can serve several keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PELDEBEX.Client.Framework
{
    public interface IModule : IDisposable
    {
        string InstanceId { get; set; }
        ModuleInfo ModuleInfo { get; set; }
        IModule ParentModule { get; set; }
        bool IsPrimary { get; set; }
        void AddChildModule(IModule module);
        void RemoveChildModule(IModule module);
        IList<IModule> GetAllChildModules();
        void ClearAllChildModules();
        void AddSupportedAction(string key, ActionModuleHandler actionHandler, bool invokeRequired = false);
        void RemoveSupportedAction(string key);
        bool IsActionSupported(string key);
        EventArgs PerformAction(string key, object sender, EventArgs e);
        void AddSupportedEvent(string key, EventModuleHandler handler, bool invokeRequired = false);
        void RemoveSupportedEvent(string key, EventModuleHandler handler);
        void RemoveSupportedEvent(string key);
        bool IsEventSupported(string key);
        void RaiseSupportedEvent(string key, object sender, EventArgs e);
        void RaiseSupportedEventAsync(string key, object sender, EventArgs e);
        void RegisterHandlers();
        DialogResult ShowUI(bool ifShowDlg, Control owner, bool disposeOnClose = true);
        void HideUI();
        void CloseUI();
        void Initialize();
        bool IsModuleDisposed { get; }
        bool IsModuleDisposing { get; }
    }
    public delegate void ModuleEventDelegate(object sender, string message);
    /// <summary>
    /// Returns EventArgs, although RaiseSupportedEvent and RaiseSupportedEventAsync hand no value
    /// back to their callers.
    /// </summary>
    public delegate EventArgs EventModuleHandler(string key, object sender, EventArgs e);
    public delegate EventArgs ActionModuleHandler(string key, object sender, EventArgs e);
}
