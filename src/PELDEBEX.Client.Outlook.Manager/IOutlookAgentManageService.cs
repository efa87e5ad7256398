/*
 * Declares asynchronous control of an Outlook agent addressed by URL: checking whether it runs,
 * reading its version, starting, stopping, closing a session, setting up a profile, and checking
 * it.
 */
using System.Threading.Tasks;

namespace PELDEBEX.Client.Outlook.Manager
{
    public interface IOutlookAgentManageService
    {
        Task<bool> IsAgentRunning(string url);

        Task<int> GetAgentVersion(string url);

        Task<int> StartAgent(int port, int bitVersion, string fullFileName = null, bool allowMultipleOutlookAgent = false);

        Task StopAgent(string url);

        Task CloseSession(string url);

        Task InitProfile(string url, string profile, string passWord);

        Task CheckAgent();
    }
}
