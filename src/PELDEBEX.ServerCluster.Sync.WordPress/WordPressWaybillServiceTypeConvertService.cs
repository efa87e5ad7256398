/*
 * Maps waybill service types in both directions between the JalneLix model and its WordPress form.
 * Each public converter fills a supplied target in place or creates a new one, then copies Name,
 * IsDefault and OrderIndex. It sets Timestamp from the injected clock's current UTC time rather
 * than from the source. The two overrides the sync base calls simply forward to these converters.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
// ReSharper disable InconsistentNaming

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillServiceTypeConvertService : SyncEntityConvertService<long, Module.WaybillServiceType, WordPressWaybillServiceType>, IWordPressWaybillServiceTypeConvertService
    {
        /// <summary>
        /// Clock read for every Timestamp written by both converters.
        /// </summary>
        private readonly PELDEBEX.Utils.Common.IDateTime _datetime;

        public WordPressWaybillServiceTypeConvertService(IDateTime datetime)
        {
            _datetime = datetime;
        }

        /// <summary>
        /// A null source throws ApplicationException. A supplied target keeps its existing Status,
        /// and only a newly created one starts as Active. The source's IsRemoved is not consulted
        /// in this direction.
        /// </summary>
        public WordPressWaybillServiceType ConvertWaybillServiceTypeToWordPressWaybillServiceType( Module.WaybillServiceType waybillServiceType, WordPressWaybillServiceType wordPressWaybillServiceType = null )
        {
            if (waybillServiceType == null)
            {
                throw new ApplicationException("waybillServiceType to convert not supplied");
            }

            if (wordPressWaybillServiceType == null)
            {
                wordPressWaybillServiceType = new WordPressWaybillServiceType { Status = WordPressStatus.Active };
            }

            wordPressWaybillServiceType.Name = waybillServiceType.Name;
            wordPressWaybillServiceType.IsDefault = waybillServiceType.IsDefault;
            wordPressWaybillServiceType.OrderIndex = waybillServiceType.OrderIndex;
            wordPressWaybillServiceType.Timestamp = _datetime.UtcNow;

            return wordPressWaybillServiceType;
        }

        /// <summary>
        /// A null source throws ApplicationException, and a null target is replaced by a new
        /// WaybillServiceType. Fields not assigned below keep whatever the supplied target already
        /// held.
        /// </summary>
        public Module.WaybillServiceType ConvertWordPressToJalneLix( WordPressWaybillServiceType wordPressWaybillServiceType, Module.WaybillServiceType waybillServiceType = null )
        {
            if (wordPressWaybillServiceType == null)
            {
                throw new ApplicationException("wordPressWaybillServiceType to convert not supplied");
            }

            if (waybillServiceType == null)
            {
                waybillServiceType = new Module.WaybillServiceType();
            }

            waybillServiceType.Name = wordPressWaybillServiceType.Name;
            waybillServiceType.IsDefault = wordPressWaybillServiceType.IsDefault;
            waybillServiceType.OrderIndex = wordPressWaybillServiceType.OrderIndex;
            // Only Trash marks the record removed. Any other status sets IsRemoved back to
            // false.
            waybillServiceType.IsRemoved = wordPressWaybillServiceType.Status == WordPressStatus.Trash;
            waybillServiceType.Timestamp = _datetime.UtcNow;

            return waybillServiceType;
        }


        /// <summary>
        /// Neither override reads syncConfig.
        /// </summary>
        public override Module.WaybillServiceType ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressWaybillServiceType externalEntity, Module.WaybillServiceType jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressWaybillServiceType ConvertJalneLixToExternal(SyncConfig syncConfig, Module.WaybillServiceType jalneLixEntity, WordPressWaybillServiceType externalEntity = null)
        {
            return ConvertWaybillServiceTypeToWordPressWaybillServiceType(jalneLixEntity, externalEntity);
        }
    }
}
