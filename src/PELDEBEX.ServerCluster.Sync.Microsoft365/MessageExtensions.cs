/*
 * Builds a not-removed sync header for a Graph message, timestamped with its last-modified time in
 * UTC or, when absent, the current UTC time.
 */
using System;
using Microsoft.Graph;
using Microsoft.Graph.Models;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public static class MessageExtensions
    {
        public static Microsoft365EmailHeader ToEmailHeader(this Microsoft.Graph.Models.Message message)
        {
            return new Microsoft365EmailHeader
            {
                Id = message.Id,
                IsRemoved = false,
                Timestamp = message.LastModifiedDateTime?.UtcDateTime ?? DateTime.UtcNow
            };
        }
    }
}
