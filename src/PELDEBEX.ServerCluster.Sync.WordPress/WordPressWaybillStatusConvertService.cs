/*
 * Maps waybill statuses between the JalneLix and WordPress models in both directions, copying the
 * name, default flag, order index and colour. The two base-class overrides route each direction to
 * a public method and drop the sync configuration. Each call fills the target it is given, or a
 * new one if none is passed, and stamps it with the current UTC time from the injected clock.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;

    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.Utils.Common;

    public class WordPressWaybillStatusConvertService :
        SyncEntityConvertService<long, WaybillStatus, WordPressWaybillStatus>,
        IWordPressWaybillStatusConvertService
    {
        private readonly IDateTime datetime;

        public WordPressWaybillStatusConvertService( IDateTime datetime )
        {
            this.datetime = datetime;
        }

        /// <summary>
        /// A null source throws ApplicationException. A null target becomes a new record marked
        /// Active, while a target that is passed in keeps its existing Status, because this
        /// direction never writes Status onto it.
        /// </summary>
        public WordPressWaybillStatus ConvertWaybillStatusToWordPressWaybillStatus( WaybillStatus waybillStatus, WordPressWaybillStatus wordPressWaybillStatus = null )
        {
            if ( waybillStatus == null )
            {
                throw new ApplicationException( StringConstant.INVALID_ARGUMENT );
            }

            if ( wordPressWaybillStatus == null )
            {
                wordPressWaybillStatus = new WordPressWaybillStatus { Status = WordPressStatus.Active };
            }

            wordPressWaybillStatus.Name = waybillStatus.Name;
            wordPressWaybillStatus.IsDefault = waybillStatus.IsDefault;
            wordPressWaybillStatus.OrderIndex = waybillStatus.OrderIndex;
            wordPressWaybillStatus.StatusColor = waybillStatus.Color;

            // The stamp is the time of conversion taken from the injected clock, not any time
            // carried by the source.
            wordPressWaybillStatus.Timestamp = this.datetime.UtcNow;

            return wordPressWaybillStatus;
        }

        /// <summary>
        /// A null source throws ApplicationException, and a null target becomes a fresh
        /// WaybillStatus before the fields are copied.
        /// </summary>
        public WaybillStatus ConvertWordPressToJalneLix( WordPressWaybillStatus wordPressWaybillStatus, WaybillStatus waybillStatus = null )
        {
            if ( wordPressWaybillStatus == null )
            {
                throw new ApplicationException( StringConstant.INVALID_ARGUMENT );
            }

            if ( waybillStatus == null )
            {
                waybillStatus = new WaybillStatus();
            }

            waybillStatus.Name = wordPressWaybillStatus.Name;
            waybillStatus.IsDefault = wordPressWaybillStatus.IsDefault;
            waybillStatus.OrderIndex = wordPressWaybillStatus.OrderIndex;
            waybillStatus.Color = wordPressWaybillStatus.StatusColor;

            // Removal is derived only from the WordPress status: Trash sets IsRemoved to true, and
            // Active or any other value sets it to false. As a result, converting a non-Trash
            // record over a removed status clears its removal.
            waybillStatus.IsRemoved = wordPressWaybillStatus.Status == WordPressStatus.Trash;
            waybillStatus.Timestamp = this.datetime.UtcNow;

            return waybillStatus;
        }

        public override WaybillStatus ConvertExternalToJalneLix( SyncConfig syncConfig, WordPressWaybillStatus externalEntity, WaybillStatus jalneLixEntity = null )
        {
            // syncConfig is not used; the call is passed to ConvertWordPressToJalneLix.
            return this.ConvertWordPressToJalneLix( externalEntity, jalneLixEntity );
        }

        public override WordPressWaybillStatus ConvertJalneLixToExternal( SyncConfig syncConfig, WaybillStatus jalneLixEntity, WordPressWaybillStatus externalEntity = null )
        {
            // syncConfig is not used; the call is passed to
            // ConvertWaybillStatusToWordPressWaybillStatus.
            return this.ConvertWaybillStatusToWordPressWaybillStatus( jalneLixEntity, externalEntity );
        }
    }
}
