using System.IO;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// STAND-IN for the phone system's WAV to MP3 encoding: no package served here encodes MP3 on this machine, so
    /// the downloaded recording is handed on as it came, copied into the given folder under a new name (the caller
    /// deletes the download and moves the copy into the file depot).
    /// </summary>
    public class AudioFormatConvertService : IAudioFormatConvertService
    {
        public System.Threading.Tasks.Task<string> ConvertWavToMp3(string wavFilePath, string mp3DirectoryPath)
        {
            var copy = Path.Combine(mp3DirectoryPath, Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + Path.GetExtension(wavFilePath));
            File.Copy(wavFilePath, copy);
            return System.Threading.Tasks.Task.FromResult(copy);
        }
    }
}
