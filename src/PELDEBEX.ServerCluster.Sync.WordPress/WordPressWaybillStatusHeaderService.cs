/*
 * Supplies WordPress-side waybill status sync headers, keyed by long ids. It loads them through
 * the JalneLix WordPress waybill status service, either for a list of ids or for changes since a
 * given time. Each header is described by its name alone.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;

    using PELDEBEX.ServerCluster.Module;

    public class WordPressWaybillStatusHeaderService : WordPressEntityHeaderService<WordPressWaybillStatusSyncHeader>, IWordPressWaybillStatusSyncHeaderService
    {
        private readonly IJalneLixWordPressWaybillStatusService jalneLixWordPressWaybillStatusService;

        public WordPressWaybillStatusHeaderService( IJalneLixWordPressWaybillStatusService jalneLixWordPressWaybillStatusService )
        {
            this.jalneLixWordPressWaybillStatusService = jalneLixWordPressWaybillStatusService;
        }

        public override IDictionary<long, WordPressWaybillStatusSyncHeader> LoadAllHeaders( IList<long> idList )
        {
            // The id list is passed on unchanged to LoadAllHeader, which returns the headers keyed
            // by id.
            return this.jalneLixWordPressWaybillStatusService.LoadAllHeader( idList );
        }

        public override IList<string> GetDistinctions( WordPressWaybillStatusSyncHeader entityHeader )
        {
            // The single distinction is the header's Name, so two statuses with the same name
            // produce equal distinctions.
            return new List<string> { entityHeader.Name };
        }

        public override IDictionary<long, WordPressWaybillStatusSyncHeader> LoadAllHeaders( DateTime lastSync )
        {
            // The same LoadAllHeader overload name is used here, but this one selects headers by
            // lastSync rather than by id.
            return this.jalneLixWordPressWaybillStatusService.LoadAllHeader( lastSync );
        }
    }
}
