using System;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// The store of a long request that AsyncUtils waits on.
    /// </summary>
    public interface IAsyncDB
    {
        AsyncRequestProgress GetProgress(Guid requestId);

        void Cancel(Guid requestId);

        void EndRequest(Guid requestId);
    }
}
