/*
 * Returns the server's calendar header pair store from the server provider on each call, through
 * the factory interface.
 */
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Outlook.Sync
{
	public class OutlookCalendarHeaderPairDBFactory : IOutlookEntityHeaderPairDBFactory<IOutlookCalendarHeaderPairDB>
	{
		public IOutlookCalendarHeaderPairDB GetHeaderPairDB()
		{
			return ServerProvider.Server.OutlookCalendarHeaderPairDB;
		}
	}
}
