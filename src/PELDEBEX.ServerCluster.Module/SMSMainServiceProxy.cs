/*
 * Exposes the SMSMain lookups of ISMSMainService by passing both GetByCustomerNumber overloads
 * straight to the m_entityService field inherited from the EntityServiceProxy base, which the
 * constructor fills.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class SMSMainServiceProxy : EntityServiceProxy<SMSMain, SMSMainListView, ISMSMainService, ISMSMainMessageService>, ISMSMainService
    {
        public SMSMainServiceProxy(ISMSMainService smsMainService, ISMSMainMessageService smsMainMessageService) : base(smsMainService, smsMainMessageService) { }

        public Task<SMSMain> GetByCustomerNumber(string smsNumber, string customerNumber)
        {
            return m_entityService.GetByCustomerNumber(smsNumber, customerNumber);
        }

        /// <summary>
        /// Looks up by owner rather than by SMS number, so it returns a list instead of one record.
        /// </summary>
        public Task<IList<SMSMain>> GetByCustomerNumber(Guid ownerId, string customerNumber)
        {
            return m_entityService.GetByCustomerNumber(ownerId, customerNumber);
        }
    }
}
