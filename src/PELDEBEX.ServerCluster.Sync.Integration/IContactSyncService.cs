/*
 * Declares asynchronous contact operations: listing JalneLixContactHeader entries for a user
 * modified after a cutoff, and getting, saving, updating and deleting ContactLong records by Guid.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using System.Threading.Tasks;
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface IContactSyncService
	{
		Task<IList<JalneLixContactHeader>> LoadAllHeaders(Guid userId, DateTime modifiedAfter); // method
		Task<ContactLong> Get(Guid id); // method
		Task<ContactLong> Save(ContactLong entity); // method
		Task<ContactLong> Update(ContactLong entity); // method
		Task Delete(Guid id); // method
	}
}
