// The absent Sync.Interface assembly's namespaces, which 047/102 files import; the contracts they
// held now stand in PELDEBEX.ServerCluster.Object and PELDEBEX.ServerCluster.Sync.
namespace PELDEBEX.ServerCluster.Interface { }
namespace PELDEBEX.ServerCluster.Sync.Interface { }
