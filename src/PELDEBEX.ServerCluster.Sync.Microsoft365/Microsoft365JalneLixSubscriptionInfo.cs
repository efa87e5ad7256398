/*
 * Holds a SignalR client hub connection as a plain mutable property; nothing here opens, starts or
 * disposes it.
 */
using System.Net.Http;
using System.Net.Http.Formatting;
using Microsoft.AspNetCore.SignalR.Client;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
	public class Microsoft365JalneLixSubscriptionInfo
    {
		private HubConnection _hubConnection;
		public HubConnection HubConnection
        {
			get { return _hubConnection; }
			set { _hubConnection = value; }
		}
    }
}
