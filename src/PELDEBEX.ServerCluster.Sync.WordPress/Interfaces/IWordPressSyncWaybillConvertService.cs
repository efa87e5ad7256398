using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncWaybillConvertService : ISyncEntityConvertService<long, Waybill, WordPressWaybill>
    {
        Waybill ConvertWordPressToJalneLix(WordPressWaybill wordPressWaybill, Waybill waybill = null);
    }
}
