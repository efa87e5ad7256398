/*
 * Declares one asynchronous conversion that takes a WAV file path and a target MP3 directory and
 * yields a string result.
 */
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IAudioFormatConvertService
    {
       Task<string> ConvertWavToMp3(string wavFilePath, string mp3DirectoryPath);
    }
}
