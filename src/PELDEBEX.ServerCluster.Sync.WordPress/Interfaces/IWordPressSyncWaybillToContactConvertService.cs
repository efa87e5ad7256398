using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillToContactConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncWaybillToContactConvertService : ISyncEntityConvertService<long, WaybillToContact, WordPressWaybillToContact>
    {
        WaybillToContact ConvertWordPressToJalneLix(WordPressWaybillToContact wordPressWaybillToContact, WaybillToContact waybillToContact = null);
    }
}
