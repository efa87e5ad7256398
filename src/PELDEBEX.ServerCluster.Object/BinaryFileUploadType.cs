/*
 * Numbers upload kinds from 0; Unknown comes first, so an unassigned field of this type reads as
 * Unknown.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum BinaryFileUploadType
{
    Unknown,
    BusinessCard,
    Calendar,
    Document,
    Email,
    EmailPreview,
    EmailAttachment,
    FileTransfer,
    IM,
    Note,
    Photo,
    Recording,
    Scan,
    Phone,
    Comment,
    Signature,
    Task,
    Quote,
    Ticket,
    ByFileServer,
    ContactPhoto,
    BodyBinaryFile,
    Base,
    external,
    file,
    CalendarBody
}
