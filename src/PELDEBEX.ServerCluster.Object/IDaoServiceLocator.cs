/*
 * Looks up a DAO or service by entity type name, each offered through both a Get and a Load
 * method.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IDaoServiceLocator
{
    IObjectDao GetObjectDao(string entityType);

    IObjectDao LoadObjectDao(string entityType);

    IObjectService GetObjectService(string entityType);

    IObjectService LoadObjectService(string entityType);
}
