/*
 * Declares asynchronous upload and download of files against a base URL, each returning a string.
 */
using System.Threading.Tasks;

namespace PELDEBEX.Client.Outlook.Manager
{
    public interface IFileTransferService
    {
        Task<string> DownloadFile(string baseUrl, string fileId, string path = null);

        Task<string> UploadFile(string baseUrl, string fullFileName);
    }
}
