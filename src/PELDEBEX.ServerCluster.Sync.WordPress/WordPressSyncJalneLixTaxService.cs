/*
 * Gives tax sync Get, Save, Update and Delete over Tax by passing each call straight to
 * ITaxService, which handles the entity as is.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTaxService : IWordPressSyncJalneLixTaxService
    {
        private readonly ITaxService _taxService;

        public WordPressSyncJalneLixTaxService(ITaxService taxService)
        {
            _taxService = taxService;
        }

        public void Initialize(SyncConfig syncConfig)
        {

        }

        public Tax Get(Guid id)
        {
            return _taxService.Get(id);
        }

        public Tax Save(Tax entity)
        {
            return _taxService.Save(entity);
        }

        public Tax Update(Tax entity)
        {
            return _taxService.Update(entity);
        }

        public void Delete(Guid id)
        {
            _taxService.Delete(id);
        }

        /// <summary>
        /// Builds a new empty list on each call, so Tax offers no field as a distinction.
        /// </summary>
        public IList<string> GetDistinction(Tax entity)
        {
            return new List<string>
            {
            };
        }
    }
}
