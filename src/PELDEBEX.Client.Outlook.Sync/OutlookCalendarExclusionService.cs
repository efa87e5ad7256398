/*
 * Adapts the shared exclusion service to calendars. It passes the logger factory and both
 * exclusion data services, one keyed by server id and one by Outlook entry, to the base. It
 * supplies only the display names from language constants.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Outlook.Sync
{
	public class OutlookCalendarExclusionService : OutlookExclusionService
	{
		public OutlookCalendarExclusionService(ILoggerFactory loggerFactory, IOutlookExclusionDataService outlookExclusionDataService, IOutlookExclusionOutlookDataService outlookExclusionOutlookDataService) : base(loggerFactory, outlookExclusionDataService, outlookExclusionOutlookDataService)
		{
		}

		protected override string EntityNamePlural
		{
			get { return LanguageConstants.OUTLOOK_CALENDARS; }
		}

		protected override string EntityName
		{
			get { return LanguageConstants.OUTLOOK_CALENDAR; }
		}
	}
}
