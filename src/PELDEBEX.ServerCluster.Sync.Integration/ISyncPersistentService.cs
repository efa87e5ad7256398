/*
 * Key-value persistence where each string value carries an integer version; the update call takes
 * an expected version and a checkVersion flag that defaults to true.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface ISyncPersistentService
	{
		Task<(string Value, int Version)> GetPersistentData(string key); // method
		Task<(string Value, int Version)> UpdatePersistentData(string key, string value, int version, bool checkVersion= true); // method
		Task DeletePersistentData(string key); // method
	}
}
