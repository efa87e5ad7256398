/*
 * WCF service contract over SMSMain entities and SMSMainListView views, adding two asynchronous
 * GetByCustomerNumber overloads.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    [ServiceContract]
    public interface ISMSMainService : IEntityService<SMSMain, SMSMainListView>
    {
        /// <summary>
        /// Matches on an SMS number and a customer number together and yields a single SMSMain.
        /// </summary>
        [OperationContract]
        Task<SMSMain> GetByCustomerNumber(string smsNumber, string customerNumber);

        /// <summary>
        /// Keyed by owner id instead of SMS number, and yields a list.
        /// </summary>
        [OperationContract]
        Task<IList<SMSMain>> GetByCustomerNumber(Guid ownerId, string customerNumber);
    }
}
