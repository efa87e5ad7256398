/*
 * Declares two-way conversion between the local waybill service type and its site counterpart,
 * extending the generic long-keyed convert contract.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillServiceTypeConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillServiceTypeConvertService : ISyncEntityConvertService<long, Module.WaybillServiceType, WordPressWaybillServiceType>
    {
        /// <summary>
        /// Local-to-site direction; a caller may pass an existing site object as the second
        /// argument, which otherwise stays null.
        /// </summary>
        WordPressWaybillServiceType ConvertWaybillServiceTypeToWordPressWaybillServiceType(Module.WaybillServiceType waybillServiceType, WordPressWaybillServiceType wordPressWaybillServiceType = null);
        /// <summary>
        /// Site-to-local direction, with the same optional target argument as the method above.
        /// </summary>
        Module.WaybillServiceType ConvertWordPressToJalneLix(WordPressWaybillServiceType wordPressWaybillServiceType, Module.WaybillServiceType waybillServiceType = null);
    }
}
