/*
 * Declares opening or editing an EML file under a profile through the agent URL.
 */
using System.Threading.Tasks;

namespace PELDEBEX.Client.Outlook.Manager
{
    public interface IOutlookEmailOperationService
    {
        Task OpenEmail(string url, string profile, string emlFile);
        Task EditEmail(string url, string profile, string emlFile);
    }
}
