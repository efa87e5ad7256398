/*
 * Generic contract that returns a list of computer information items of type TInfo.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.Offline;

public interface IWmiInfoService<TInfo>
{
	IList<TInfo> GetComputerInfo();
}
