using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillStatusConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillStatusConvertService : ISyncEntityConvertService<long, WaybillStatus, WordPressWaybillStatus>
    {
        WordPressWaybillStatus ConvertWaybillStatusToWordPressWaybillStatus(WaybillStatus waybillStatus, WordPressWaybillStatus wordPressWaybillStatus = null);
        WaybillStatus ConvertWordPressToJalneLix(WordPressWaybillStatus wordPressWaybillStatus, WaybillStatus waybillStatus = null);
    }
}
