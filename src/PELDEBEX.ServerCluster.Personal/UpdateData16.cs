/*
 * Inside one RepeatableRead transaction, sets each village's MAXMEETINGDATE to the calendar date
 * of its earliest meeting in MEETING2VILLAGE. Villages that already have a MAXMEETINGDATE keep it,
 * because the UPDATE only matches null values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
	public class UpdateData16 : IUpdateData
	{
		public void Run(Access access)
		{
			access.BeginTransaction(Database.IsolationLevel.RepeatableRead);
			foreach (int villageCode in LoadVillageCodes(access))
			{
				DateTime fromDate = LoadMinimumMeetingDate(access, villageCode);
				// Drops the time of day: 2020-03-05 14:30 becomes 2020-03-05 00:00.
				DateTime toDate = fromDate.Date;
				UpdateMaximumMeetingDate(access, villageCode, toDate);
			}

			// The commit follows the loop, so all villages are written together.
			access.CommitTransaction();
		}

		private static DateTime LoadMinimumMeetingDate(Access access, int villageCode)
		{
			var parameters = new Parameters();
			parameters.Add("VILLAGECODE", villageCode);
			access.Query("SELECT MIN(MEETINGDATE) FROM MEETING2VILLAGE WHERE VILLAGECODE = @VILLAGECODE", parameters);
			return DataBroker.LoadListOne<DateTime>(access);
		}

		private static void UpdateMaximumMeetingDate(Access access, int villageCode, DateTime maximumDate)
		{
			var parameters = new Parameters();
			parameters.Add("MAXMEETINGDATE", maximumDate);
			parameters.Add("VILLAGECODE", villageCode);
			// The IS NULL condition makes a rerun leave values that are already set untouched.
			access.ExecuteCommand(@"UPDATE VILLAGE SET MAXMEETINGDATE = @MAXMEETINGDATE WHERE VILLAGECODE = @VILLAGECODE AND MAXMEETINGDATE IS NULL", parameters);
		}

		private static IEnumerable<int> LoadVillageCodes(Access access)
		{
			access.Query("SELECT VILLAGECODE FROM VILLAGE", null);
			return DataBroker.LoadList<int>(access);
		}
	}
}
