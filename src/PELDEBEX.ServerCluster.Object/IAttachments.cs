/*
 * Exposes a settable attachment list whose items must implement IAttachment.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object;

public interface IAttachments<T> where T : IAttachment
{
    IList<T> Attachments { get; set; }
}
