/*
 * Converts a Graph Contact into a sync header marked as not removed, keeping its id. Missing email
 * addresses become an empty list and a missing modified time becomes DateTime.MinValue, otherwise
 * converted to UTC.
 */
using Microsoft.Graph.Models;
using System.Linq;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public static class ContactExtensions
    {
		public static Microsoft365ContactHeader ToMicrosoft365ContactHeader(this Contact contact)
        {
			return new Microsoft365ContactHeader() { 
				Id = contact.Id, 
				IsRemoved=false, 
				EmailAddresses=contact.EmailAddresses?.Select(e => e.Address).ToList() ?? new System.Collections.Generic.List<string>(),
				Timestamp = contact.LastModifiedDateTime?.UtcDateTime ?? System.DateTime.MinValue
				
			};
        }
 
    }
}
