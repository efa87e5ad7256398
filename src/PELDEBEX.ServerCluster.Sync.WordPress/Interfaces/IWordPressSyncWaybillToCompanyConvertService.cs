using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillToCompanyConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncWaybillToCompanyConvertService : ISyncEntityConvertService<long, WaybillToCompany, WordPressWaybillToCompany>
    {
        WaybillToCompany ConvertWordPressToJalneLix(WordPressWaybillToCompany wordPressWaybillToCompany, WaybillToCompany waybillToCompany = null);
    }
}
