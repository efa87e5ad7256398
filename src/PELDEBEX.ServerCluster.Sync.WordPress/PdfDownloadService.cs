/*
 * Downloads the PDF of one form entry from a WordPress site. It posts the admin credentials to the
 * login page, and the cookie container keeps the session cookies so they are sent with the later
 * PDF request. It then saves the response body to a new temp file. The caller gets the
 * server-given file name and the temp path, and it is up to the caller to delete the file.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;

/// <summary>
/// Downloads entry PDFs from the website.
/// </summary>
public class PdfDownloadService : IPdfDownloadService
{
    #region Implementation of IPdfDownloadService

    /// <summary>
    ///  Download Pdf
    /// </summary>
    /// <param name="adminUsername">Wordpress Username</param>
    /// <param name="adminPassword">Wordpress password</param>
    /// <param name="baseUrl">Url address of website</param>
    /// <param name="pdfTemplate">pdf id of website</param>
    /// <param name="formId">form id of website</param>
    /// <param name="entryId">The entry id you get from website</param>
    /// <param name="siteName">website form configuration site name</param>
    /// <returns>Return file name and Path</returns>
    public async Task<DownloadFileInfo> DownloadPdf
        (string adminUsername, string adminPassword, string baseUrl, string pdfTemplate, int formId, int entryId,
            string siteName)
    {
        // A new cookie container and client are created for each call, so no login session is
        // shared between downloads, and both are disposed when the method returns.
        var cookies = new CookieContainer();
        using var handler = new HttpClientHandler {CookieContainer = cookies, UseCookies = true};
        using var client = new HttpClient(handler);
        client.DefaultRequestHeaders.UserAgent.ParseAdd(
            "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/47.0.2526.111 Safari/537.36");
        HttpResponseMessage response;
        // The base address resolves the relative login path, while the PDF request uses a full
        // URL.
        client.BaseAddress = new Uri(baseUrl);

        var formData = new Dictionary<string, string>
        {
            {"user_login", adminUsername},
            {"user_pass", adminPassword},
            {"users_microsoft_generate", "1"},
            {"redirect_to", baseUrl + "/wp-admin/"},
            {"testcookie", "1"}
        }.ToList();
        var content = new FormUrlEncodedContent(formData);
        using var loginResponse = await client.PostAsync("/wp-login.php?gf_microsoft=1&state=WordPress&site=" + siteName, content);
        // Throws HttpRequestException on a non-success status, so no PDF request is made after a
        // failed login.
        loginResponse.EnsureSuccessStatusCode();
        response = await client
            .GetAsync($"{baseUrl}/?gf_pdf&pid={entryId}&tid={pdfTemplate}&preview=1");
        using var responseScope = response;
        response.EnsureSuccessStatusCode();
        // The name comes from the Content-Disposition header with its quotes removed; a response
        // without that header throws here.
        var fileName = response.Content.Headers.ContentDisposition.FileName.Replace("\"", string.Empty);
        var tempFilePath = Disk.GetTempFileNameWithFullPath(StringConstants.TempDirectory, ".pdf");
        // The stream is closed before the result is built, so the caller can open the file right
        // away.
        using (var fileStream = new System.IO.FileStream(tempFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
            await response.Content.CopyToAsync(fileStream);
        var result = new DownloadFileInfo { FileName = fileName, FilePath = tempFilePath };
        return result;
    }
    #endregion
}
