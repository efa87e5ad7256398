/*
 * Downloads a server file by id into a FileSet subfolder of a local directory, and uploads a local
 * file to the server. Each call uses its own HttpClient with a 100-second timeout against the
 * supplied base URL. A download is named from the response's Content-Disposition header, and the
 * upload's JSON reply is returned read as a string.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using PELDEBEX.Client.Global;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.Utils.Web;

namespace PELDEBEX.Client.Outlook.Manager;

using Global = PELDEBEX.Client.Global; // the desktop shell's, not the agent's PELDEBEX.Client.Outlook.Global

public class FileTransferService : IFileTransferService
{
    //下载文件
    public async Task<string> DownloadFile(string baseUrl, string fileId, string path = null)
    {
        const string getMethod = "api/File/download?fileId=";
        var url = getMethod + fileId;
        // A null, empty or blank path falls back to the shell's temp path.
        if (string.IsNullOrWhiteSpace(path))
        {
            path = Global.Global.TempPath;
        }
        using (var client = new HttpClient { BaseAddress = new Uri(baseUrl) })
        {
            client.Timeout = TimeSpan.FromSeconds(100);
            var response = await client.GetAsync(url);
            response.EnsureSuccessResponse();

            var fileName = response.Content.Headers.ContentDisposition.FileName;
            // Quotes are stripped and any directory parts are dropped, so only the last name
            // segment is kept.
            fileName = Path.GetFileName(fileName.Replace("\"", ""));

            var targetDirectory = Path.Combine(path, Global.Global.FileSet);
            var localFilePath = Path.Combine(targetDirectory, fileName);

            // The trailing separator is appended so that a sibling folder such as "FileSetX"
            // cannot pass the prefix test. A name of ".." resolves to the parent of the target
            // folder and fails the check. The length test rejects a name that resolves to the
            // folder itself.
            var fullTargetDirectory = Path.GetFullPath(targetDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullLocalFilePath = Path.GetFullPath(localFilePath);
            if (string.IsNullOrWhiteSpace(fileName) ||
                !fullLocalFilePath.StartsWith(fullTargetDirectory, StringComparison.OrdinalIgnoreCase) ||
                fullLocalFilePath.Length <= fullTargetDirectory.Length)
            {
                throw new InvalidOperationException("Invalid file name: " + fileName);
            }

            Disk.SafeCreateDirectory(Path.GetDirectoryName(localFilePath));
            // FileMode.Create overwrites any existing file with the same name.
            using (var fileStream = new FileStream(localFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                await response.Content.CopyToAsync(fileStream);
            }

            return localFilePath;
        }
    }

    public async Task<string> UploadFile(string baseUrl, string fullFileName)
    {
        const string getMethod = "api/File/upload";
        using (var client = new HttpClient { BaseAddress = new Uri(baseUrl) })
        {
            client.Timeout = TimeSpan.FromSeconds(100);
            using (var fileStream = new FileStream(fullFileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                var streamContent = new StreamContent(fileStream);
                // The file bytes are posted as raw stream content, with no multipart wrapping.
                var response = await client.PostAsync(getMethod, streamContent);
                response.EnsureSuccessResponse();
                var json = await response.Content.ReadAsStringAsync();

                return JsonUtils.FromJson<string>(json);
            }
        }
    }
}
