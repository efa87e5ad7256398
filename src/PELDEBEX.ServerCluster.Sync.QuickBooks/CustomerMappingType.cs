/*
 * Two customer mapping kinds, where the default value 0 is Contact and 1 is Project.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public enum CustomerMappingType
    {
        Contact = 0,
        Project = 1,
    }
}
