/*
 * Moves files between HTTP clients and local disk paths, which the injected file info service maps
 * to and from file IDs. Download resolves an ID to a path and returns 404 if no file exists there.
 * Otherwise it sends the file as an octet-stream attachment named after the file. Upload writes
 * the raw request body to a new path that the service picks with a txt extension, then returns the
 * ID the service derives for that path as JSON. Both actions log exceptions inside their try
 * blocks and answer 500.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Threading.Tasks;
using PELDEBEX.Utils.Redemption;


namespace PELDEBEX.Client.Outlook
{

    [Route("api/[controller]")]
    [AllowAnonymous]
    public class FileController : Controller
    {
        private readonly IFileInfoService _fileInfoService;
        private readonly ILogger _logger;

        public FileController(IFileInfoService fileInfoService, ILogger<FileController> logger)
        {

            _fileInfoService = fileInfoService;
            _logger = logger;
        }


        /// <summary>
        /// 下载文件
        /// </summary>
        /// <returns></returns>
        [HttpGet("download")]
        public async Task<IActionResult> Download([FromQuery] string fileId)
        {
            this._logger.LogInformation($"[文件下载]文件ID:{fileId}");
            string fileName =
                _fileInfoService.GetFileNameFromFileId(fileId);
            // The existence check happens before the try, so a missing file yields 404 rather than
            // 500. An exception from GetFileNameFromFileId above is not caught by this action.
            if (!System.IO.File.Exists(fileName))
                return NotFound();
            try
            {
                var res= await Task.Run(() =>
                {
                    var result = new PhysicalFileResult(fileName, new Microsoft.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream"));

                    // Setting Content-Length Field
                    this.HttpContext.Response.ContentLength = new FileInfo(fileName).Length;

                    // Setting Content-Disposition Field
                    var cd = new Microsoft.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
                    // Only the last path segment goes into the header, so the client never
                    // receives the directory part. SetHttpFileName also fills the encoded
                    // filename* parameter, which carries names that are not ASCII.
                    cd.SetHttpFileName(Path.GetFileName(fileName));
                    this.HttpContext.Response.Headers["Content-Disposition"] = cd.ToString();

                    return result;
                });

                return res;
               
            }
            catch (Exception e)
            {
                this._logger.LogError(e, $"[文件下载]下载文件出错，文件为{fileId}");
                return this.StatusCode(500);
            }


        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <returns></returns>
        [HttpPost("upload")]
        public async Task<IActionResult> Upload()
        {
            this._logger.LogInformation($"[文件上传]开始接收上传文件");
            var request = Request;
            //文件路径是随机选定的
            string fileName = _fileInfoService.GetRandomFileName("txt");
            try
            {
                // FileMode.Create truncates any existing file at the path, and FileShare.None
                // blocks other opens while the body is copied. The using closes the file before
                // the ID is returned.
                using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    await request.Body.CopyToAsync(stream);

                }

                // The ID is serialized as the JSON response body, for example as a quoted string
                // if the service returns a string.
                return new JsonResult(_fileInfoService.GetFileIdFromFileName(fileName));

            }
            catch (Exception e)
            {
                this._logger.LogError(e, $"[文件上传]出错");
                return this.StatusCode(500);
            }


        }




    }
}
