/*
 * Declares a progress sink that also lets other IProgress listeners register and unregister.
 */
using System;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookProcessService<T> : IProgress<T>
    {
        void RegisterListner(IProgress<T> progress);
        void UnRegisterListner(IProgress<T> progress);
    }
}
