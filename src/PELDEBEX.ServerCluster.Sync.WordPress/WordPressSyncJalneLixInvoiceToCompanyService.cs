/*
 * Gives the WordPress sync access to InvoiceToCompany records by passing Get, Save, Update and
 * Delete directly to IInvoiceToCompanyService.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixInvoiceToCompanyService : IWordPressSyncJalneLixInvoiceToCompanyService
    {
        #region Private Constants and Fields

        private readonly IInvoiceToCompanyService _invoiceToCompanyService;

        #endregion

        #region Constructor

        public WordPressSyncJalneLixInvoiceToCompanyService(IInvoiceToCompanyService invoiceToCompanyService)
        {
            _invoiceToCompanyService = invoiceToCompanyService;
        }

        #endregion
        
        /// <summary>
        /// This service keeps no per-sync state, so the config is accepted and discarded.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
            // ignored
        }

        public InvoiceToCompany Get(Guid id)
        { 
            return _invoiceToCompanyService.Get(id);
        }

        public InvoiceToCompany Save(InvoiceToCompany entity)
        {
            return _invoiceToCompanyService.Save(entity);
        }

        public InvoiceToCompany Update(InvoiceToCompany entity)
        {
            return _invoiceToCompanyService.Update(entity);
        }

        public void Delete(Guid id)
        {
            _invoiceToCompanyService.Delete(id);
        }
        
        /// <summary>
        /// Throws NotSupportedException on every call, whatever entity is passed.
        /// </summary>
        public IList<string> GetDistinction(InvoiceToCompany entity)
        {
            throw new NotSupportedException();
        }
    }
}
