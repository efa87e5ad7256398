/*
 * Declares one operation that returns storage details for the computer.
 */
namespace PELDEBEX.ServerCluster.Sync.Offline;

public interface IComputerStorageInfoService
{
	ComputerStorageInfo GetComputerStorageInfo();
}
