/*
 * Adds a parameterless GetDefaultStage to the generic property-object service for PhoneStage.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
     public interface IPhoneStageService : IPropertyObjectService<PhoneStage>
     {
        
        PhoneStage GetDefaultStage();
     }
}
