/*
 * Attachment contract linking a binary file id to a name, temp location and timestamp, all
 * settable.
 */
using System;

namespace PELDEBEX.ServerCluster.Object;

public interface IAttachment
{
    Guid BinaryFileId { get; set; }

    string AttachmentName { get; set; }

    string TempLoc { get; set; }

    DateTime Timestamp { get; set; }
}
