using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IInvoiceSyncHeaderService : IEntityHeaderService<InvoiceSyncHeader>
    {
    }

    public interface IOpportunityTypeService : IPropertyObjectService<OpportunityType>
    {
    }
}
