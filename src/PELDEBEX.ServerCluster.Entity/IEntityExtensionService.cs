/*
 * Service contract for saving, updating and deleting EntityExtension records, extending IService.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    [ServiceContract]
    public interface IEntityExtensionService : IService
    {
        Guid Save(EntityExtension entityExtension);

        /// <summary>
        /// Only Update carries OperationContract, so in WCF it alone of these three methods is
        /// exposed as a service operation.
        /// </summary>
        [OperationContract]
        void Update(EntityExtension entityExtension);

        void Delete(EntityExtension entityExtension);
    }
}
