/*
 * Acts as the JalneLix-side entity service for waybill-to-company links by passing Get, Save and
 * Delete straight to the waybill-to-company service. Initialize needs no setup. Update hands back
 * its argument without persisting it, and GetDistinction reports nothing for any entity.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;

    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.Sync;

    public class WordPressSyncJalneLixWaybillToCompanyService : IWordPressSyncJalneLixWaybillToCompanyService
    {
        private readonly IWaybillToCompanyService waybillToCompanyService;

        public WordPressSyncJalneLixWaybillToCompanyService( IWaybillToCompanyService waybillToCompanyService )
        {
            this.waybillToCompanyService = waybillToCompanyService;
        }

        /// <summary>
        /// No setup is done, and syncConfig is ignored.
        /// </summary>
        public void Initialize( SyncConfig syncConfig )
        {
        }

        public WaybillToCompany Get( Guid id )
        {
            return this.waybillToCompanyService.Get( id );
        }

        public WaybillToCompany Save( WaybillToCompany entity )
        {
            return this.waybillToCompanyService.Save( entity );
        }

        /// <summary>
        /// Nothing is stored here. The entity comes back as passed, so only Save writes changes
        /// through the waybill-to-company service.
        /// </summary>
        public WaybillToCompany Update( WaybillToCompany entity )
        {
            return entity;
        }

        public void Delete( Guid id )
        {
            this.waybillToCompanyService.Delete( id );
        }

        public IList<string> GetDistinction( WaybillToCompany entity )
        {
            // Every entity gets an empty list, so no link is described by a distinction string.
            return new List<string>();
        }
    }
}
