using System.IO;
using Microsoft.Extensions.Configuration;
using PELDEBEX.ServerCluster.Email.Capture;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// The capture folders and worker limits from the server's settings, each under its own name ("MailFolder",
    /// "TempFolder", ...), made when missing. Unset, the folders are Mail and MailTemp under the system's temporary
    /// folder and each pool has one worker.
    /// </summary>
    public class EmailCaptureConfig : IEmailCaptureConfig
    {
        private readonly IConfiguration _configuration;

        public EmailCaptureConfig(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public string MailFolder => Directory.CreateDirectory(_configuration[nameof(MailFolder)] ?? Path.Combine(Path.GetTempPath(), "Mail")).FullName;
        public string TempFolder => Directory.CreateDirectory(_configuration[nameof(TempFolder)] ?? Path.Combine(Path.GetTempPath(), "MailTemp")).FullName;
        public int MaxInboxWorker => int.TryParse(_configuration[nameof(MaxInboxWorker)], out var value) ? value : 1;
        public int MaxOtherWorker => int.TryParse(_configuration[nameof(MaxOtherWorker)], out var value) ? value : 1;
    }
}
