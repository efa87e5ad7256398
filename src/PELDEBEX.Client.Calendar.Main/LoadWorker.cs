/*
 * Background worker that reads a user's calendar items within the configured time window and
 * returns one item for each id, leaving out items marked removed.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.Client.Calendar.Main
{
	public class LoadWorker : AsyncWorker<bool, IList<CalendarLong>>
	{
		private readonly IConfiguration _configuration;

		private readonly ICalendarDB _itemDB;

		public LoadWorker(ICalendarDB itemDB, IConfiguration configuration)
		{
			_itemDB = itemDB;
			_configuration = configuration;
		}

		/// <summary>
		/// When ifParseOld is false, nothing is read and an empty list is returned. Records are
		/// handled in read order: a later live record for an id replaces an earlier one, and a
		/// later removed record drops it. For example, A live then A removed leaves A out, while A
		/// removed then A live keeps A. The order of the result follows the dictionary, not the
		/// read order.
		/// </summary>
		protected override IList<CalendarLong> _Run(bool ifParseOld)
		{
			m_logger.LogDebug("Calendar Load Worker", System.Array.Empty<object>());
			IDictionary<Guid, CalendarLong> mapItemId2ItemLong = new Dictionary<Guid, CalendarLong>();
			if (ifParseOld)
			{
				IList<CalendarLong> initItemLongs = _itemDB.ReadAllCalendarItemLong(_configuration.UserId, _configuration.StartTime, _configuration.EndTime);
				foreach (CalendarLong itemLong in initItemLongs)
				{
					Guid itemId = itemLong.Calendar.Id;
					if (mapItemId2ItemLong.ContainsKey(itemId))
					{
						if (!itemLong.Calendar.IsRemoved)
						{
							mapItemId2ItemLong[itemId] = itemLong;
						}
						else
						{
							mapItemId2ItemLong.Remove(itemId);
						}
					}
					else if (!itemLong.Calendar.IsRemoved)
					{
						mapItemId2ItemLong.Add(itemId, itemLong);
					}
				}
			}
			return new List<CalendarLong>(mapItemId2ItemLong.Values);
		}
	}
}
