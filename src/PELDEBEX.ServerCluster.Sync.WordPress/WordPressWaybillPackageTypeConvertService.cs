/*
 * Maps waybill package types in both directions between the JalneLix model and its WordPress form.
 * Each public converter fills a supplied target in place or creates a new one, then copies Name,
 * IsDefault and OrderIndex. It stamps the target with the injected clock's current UTC time, not
 * with the source's timestamp. The two overrides are the entry points the sync base calls, and
 * they pass through to these converters.
 */
using System;
using PELDEBEX.Utils.Common;
// ReSharper disable InconsistentNaming

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillPackageTypeConvertService : SyncEntityConvertService<long, Module.WaybillPackageType, WordPressWaybillPackageType>, IWordPressWaybillPackageTypeConvertService
    {
        /// <summary>
        /// Clock read for every Timestamp written by both converters.
        /// </summary>
        private readonly PELDEBEX.Utils.Common.IDateTime _datetime;

        public WordPressWaybillPackageTypeConvertService(IDateTime datetime)
        {
            _datetime = datetime;
        }

        /// <summary>
        /// A null source throws ApplicationException. A supplied target keeps its existing Status,
        /// and only a newly created target starts as Active. The source's IsRemoved is not read in
        /// this direction.
        /// </summary>
        public WordPressWaybillPackageType ConvertWaybillPackageTypeToWordPressWaybillPackageType( Module.WaybillPackageType waybillPackageType, WordPressWaybillPackageType wordPressWaybillPackageType = null )
        {
            if (waybillPackageType == null)
            {
                throw new ApplicationException("waybillPackageType to convert not supplied");
            }

            if (wordPressWaybillPackageType == null)
            {
                wordPressWaybillPackageType = new WordPressWaybillPackageType { Status = WordPressStatus.Active };
            }

            wordPressWaybillPackageType.Name = waybillPackageType.Name;
            wordPressWaybillPackageType.IsDefault = waybillPackageType.IsDefault;
            wordPressWaybillPackageType.OrderIndex = waybillPackageType.OrderIndex;
            wordPressWaybillPackageType.Timestamp = _datetime.UtcNow;

            return wordPressWaybillPackageType;
        }

        /// <summary>
        /// A null source throws ApplicationException, and a null target is replaced by a new
        /// WaybillPackageType. Any field not assigned below keeps what the supplied target already
        /// held.
        /// </summary>
        public Module.WaybillPackageType ConvertWordPressToJalneLix( WordPressWaybillPackageType wordPressWaybillPackageType, Module.WaybillPackageType waybillPackageType = null )
        {
            if (wordPressWaybillPackageType == null)
            {
                throw new ApplicationException("wordPressWaybillPackageType to convert not supplied");
            }

            if (waybillPackageType == null)
            {
                waybillPackageType = new Module.WaybillPackageType();
            }

            waybillPackageType.Name = wordPressWaybillPackageType.Name;
            waybillPackageType.IsDefault = wordPressWaybillPackageType.IsDefault;
            waybillPackageType.OrderIndex = wordPressWaybillPackageType.OrderIndex;
            // Only Trash marks the record removed. Every other status, Active included, sets
            // IsRemoved back to false.
            waybillPackageType.IsRemoved = wordPressWaybillPackageType.Status == WordPressStatus.Trash;
            waybillPackageType.Timestamp = _datetime.UtcNow;

            return waybillPackageType;
        }


        /// <summary>
        /// syncConfig is not used by either override.
        /// </summary>
        public override Module.WaybillPackageType ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressWaybillPackageType externalEntity, Module.WaybillPackageType jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressWaybillPackageType ConvertJalneLixToExternal(SyncConfig syncConfig, Module.WaybillPackageType jalneLixEntity, WordPressWaybillPackageType externalEntity = null)
        {
            return ConvertWaybillPackageTypeToWordPressWaybillPackageType(jalneLixEntity, externalEntity);
        }
    }
}
