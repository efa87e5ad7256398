// The absent Sync.Interface assembly's namespaces, which the WordPress sync's files import; the contracts they
// held now stand in PELDEBEX.ServerCluster.Object and PELDEBEX.ServerCluster.Sync.
namespace PELDEBEX.ServerCluster.Interface { }
namespace PELDEBEX.ServerCluster.Sync.Interface { }
// Further namespaces that the WordPress sync's files import and the first commit never declares; the types they use
// stand in the namespaces already imported beside them.
namespace PELDEBEX.ServerCluster.Utils { }
namespace PELDEBEX.ServerCluster.Utils.Common { }
namespace PELDEBEX.ServerCluster.Utils.Mail { }
namespace PELDEBEX.ServerCluster.Util { }
namespace PELDEBEX.ServerCluster.Sync.Impl { }
namespace PELDEBEX.ServerCluster.SyncImpl { }
namespace PELDEBEX.ServerCluster.Database.Access { }
namespace PELDEBEX.ServerCluster.DatabaseAccess { }
namespace PELDEBEX.ServerCluster.Infrastructure { }
namespace PELDEBEX.ServerCluster.Sync.WordPress.Interface { }
namespace PELDEBEX.ServerCluster.Sync.WordPress.Properties { }
namespace PELDEBEX.ServerCluster.Object.Stereotype { }
namespace PELDEBEX.Utils.Exceptions { }
namespace PELDEBEX.Utils.Common.Exceptions { }
namespace PELDEBEX.ServerCluster.Sync.Interface.SyncConfigs { }
namespace PELDEBEX.ServerCluster.WordPress { }
namespace PELDEBEX.ServerCluster.WordPress.Servlet { }
namespace PELDEBEX.ServerCluster.Library { }
namespace PELDEBEX.ServerCluster.Client.Domain { }
namespace PELDEBEX.ServerCluster.Library.String { }
namespace PELDEBEX.ServerCluster.Contact.Api { }
namespace PELDEBEX.Object.Interface { }
namespace PELDEBEX.Object.Service.Api { }
namespace PELDEBEX.ServerCluster.Log { }
namespace PELDEBEX.ServerCluster.Client.Core { }
namespace PELDEBEX.ServerCluster.External.WordPress { }
