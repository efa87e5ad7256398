/*
 * Flag values giving a file transfer's direction; 0 means none, and the bits can combine.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// File Transfer Type
    /// </summary>

    [Flags]
    public enum BinaryFileTransferType
    {
        None = 0x0000,
        DownloadFromServerToClient = 0x0001,
        UploadFromClientToServer = 0x0002
    }
}
