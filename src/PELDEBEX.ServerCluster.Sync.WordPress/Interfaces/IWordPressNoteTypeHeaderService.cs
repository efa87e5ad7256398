using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteTypeHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteTypeHeaderService : IWordPressEntitySyncHeaderService<WordPressNoteTypeSyncHeader>
    {
    }
}
