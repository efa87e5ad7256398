using System;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// A file kept on the server: its binary file id once uploaded, or the local path of a file still to upload.
    /// </summary>
    public interface IServerFile
    {
        Guid BinaryFileId { get; set; }

        string FileFullPath { get; set; }
    }
}
