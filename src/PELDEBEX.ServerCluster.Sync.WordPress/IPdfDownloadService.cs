/*
 * Asynchronous contract that downloads a PDF for one form entry, given admin credentials, a base
 * url, a template, form and entry ids and a site name, and yields a DownloadFileInfo.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IPdfDownloadService
    {
        Task<DownloadFileInfo> DownloadPdf(string adminUsername, string adminPassword, string baseUrl, string pdfTemplate, int formId, int entryId, string siteName);
    }
}
