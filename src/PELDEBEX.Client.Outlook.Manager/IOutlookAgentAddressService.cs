/*
 * Declares setting the agent URL from host and port, and reading it back.
 */
namespace PELDEBEX.Client.Outlook.Manager
{
    public interface IOutlookAgentAddressService
    {
        void SetOutlookAgentUrlAddress(string host, int port);

        string GetOutlookAgentUrlAddress();
    }
}
