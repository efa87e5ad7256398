/*
 * Declares account and token access for Microsoft 365 and Google: asynchronous loading of all
 * accounts of each type, and synchronous get by Guid and update of each token type.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using System.Threading.Tasks;
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface ISyncAccountService
	{
		Task<IList<Microsoft365Account>> LoadAllMicrosoft365Account(); // method
		Task<IList<GoogleAccount>> LoadAllGoogleAccount(); // method
		Microsoft365Token UpdateMicrosoft365Token(Microsoft365Token microsoft365Token); // method
		Microsoft365Token GetMicrosoft365Token(Guid microsoft365TokenId); // method
		GoogleToken GetGoogleToken(Guid googleTokenId); // method
		GoogleToken UpdateGoogleToken(GoogleToken googleToken); // method
	}
}
