/*
 * Declares one method turning a resultFile string into an ObjectSyncHeader list.
 */
using PELDEBEX.ServerCluster.Common;
namespace PELDEBEX.ServerCluster.Sync.Offline {
  public interface IQueryResultTransfer {
    System.Collections.Generic.IList<ObjectSyncHeader> GetCustomList(string resultFile);
  }
}
