using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillPackageTypeConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillPackageTypeConvertService : ISyncEntityConvertService<long, Module.WaybillPackageType, WordPressWaybillPackageType>
    {
        WordPressWaybillPackageType ConvertWaybillPackageTypeToWordPressWaybillPackageType(Module.WaybillPackageType waybillPackageType, WordPressWaybillPackageType wordPressWaybillPackageType = null);
        Module.WaybillPackageType ConvertWordPressToJalneLix(WordPressWaybillPackageType wordPressWaybillPackageType, Module.WaybillPackageType waybillPackageType = null);
    }
}
