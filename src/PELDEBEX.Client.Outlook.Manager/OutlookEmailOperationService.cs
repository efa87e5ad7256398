/*
 * Uploads an EML file to a server, then asks it to open or edit that email under a profile. Both
 * calls share one path: upload through the file-transfer service, then post the returned file id
 * with the profile name as JSON to the matching action on the same URL.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.Utils.Web;

namespace PELDEBEX.Client.Outlook.Manager
{
    public class OutlookEmailOperationService : IOutlookEmailOperationService
    {
        private readonly IRestApiService _restApiService;
        private readonly IFileTransferService _fileTransferService;

        private readonly string _baseApiUrl;

        public OutlookEmailOperationService(IRestApiService restApiService, IFileTransferService fileTransferService)
        {
            _baseApiUrl = "api/EmailOperation".AppendSlash();
            _restApiService = restApiService;
            _fileTransferService = fileTransferService;
        }

        public async Task OpenEmail(string url, string profile, string emlFile)
        {
            var relativeUrl = _baseApiUrl + "open";

            var request = new Dictionary<string, string>();
            request["profile"] = profile;
            // The upload is awaited before the post because the request carries only the file id;
            // if the upload throws, nothing is posted.
            request["fileId"] = await _fileTransferService.UploadFile(url, emlFile);

            await _restApiService.PostAsJson(url, relativeUrl, request);
        }

        public async Task EditEmail(string url, string profile, string emlFile)
        {
            var relativeUrl = _baseApiUrl + "edit";

            var request = new Dictionary<string, string>();
            request["profile"] = profile;
            request["fileId"] = await _fileTransferService.UploadFile(url, emlFile);

            await _restApiService.PostAsJson(url, relativeUrl, request);
        }
    }
}
