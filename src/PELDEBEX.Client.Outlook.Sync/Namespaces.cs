// Namespaces that the Outlook sync's files import and the first commit never declares; the types those files use
// stand in the namespaces imported beside them.
namespace PELDEBEX.Client.Outlook.Utilities { }
namespace PELDEBEX.Utils.Collection { }
namespace PELDEBEX.ServerCluster.Asset { }
namespace PELDEBEX.ServerCluster.Impl { }
namespace PELDEBEX.ServerCluster.PropertyList { }
namespace PELDEBEX.ServerCluster.Utils.Common { }
namespace PELDEBEX.ServerCluster.Common.ExceptionHandling { }
namespace PELDEBEX.ServerCluster.Server.DevExpress.ServiceModel { }
namespace PELDEBEX.ServerCluster.Client.ClientService.Service { }
