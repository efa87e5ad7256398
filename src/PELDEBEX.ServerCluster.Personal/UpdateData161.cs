/*
 * Runs two JOB-driven updates in order. First, the SCHEDULED job flagged COMBINED_WORDPRESS gets
 * its enabled flag and interval from its own configuration JSON, a fresh ID and the PERSONID of a
 * WORDPRESS job; this step is skipped if either the configuration or that person is missing.
 * Second, for every PERSON_WORDPRESS job, the Email in its configuration is copied to that
 * person's PERSON notifications.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Personal
{
	public class UpdateData161 : IUpdateData
	{
		public void Run(Access access)
		{
			UpdateSchedulerJobToPersonalWordpress(access);
			UpdateNotificationsToPersonWordpress(access);
		}

		private void UpdateSchedulerJobToPersonalWordpress(Access access)
		{
			string configuration = LoadSchedulerJobConfiguration(access);
			if (string.IsNullOrWhiteSpace(configuration))
			{
				return;
			}

			var properties = configuration.FromJson<Configuration2902>();

			Guid personId = LoadPersonIdToReplaceWordpress(access);
			if (personId == Guid.Empty)
			{
				return;
			}

			const string updateQuery = "UPDATE JOB SET ENABLED = @ENABLED, INTERVAL = @INTERVAL, ID = @ID, PERSONID = @PERSONID, CONFIGURATION = @CONFIGURATION WHERE TYPE = 'SCHEDULED' AND COMBINED_WORDPRESS = '1'";
			
			var parameters = new Parameters();
			parameters.Add("ENABLED", properties.Enabled ? 1 : 0);
			// Integer division turns Interval into whole sixtieths with a floor of 1: 150 gives 2,
			// while 30 gives 0 and so 1.
			parameters.Add("INTERVAL", Math.Max(properties.Interval / 60, 1));
			// One new ID is generated per call, so if several rows match they all receive the same
			// value.
			parameters.Add("ID", Guid.NewGuid());
			parameters.Add("PERSONID", personId);
			// The configuration text is written back unchanged.
			parameters.Add("CONFIGURATION", configuration);
			access.ExecuteCommand(updateQuery, parameters);
		}

		private string LoadSchedulerJobConfiguration(Access access)
		{
			const string query = "SELECT CONFIGURATION FROM JOB WHERE TYPE = @TYPE AND COMBINED_WORDPRESS = '1'";
			Parameters parameters = new Parameters();
			parameters.Add("TYPE", "SCHEDULED");
			access.Query(query, parameters);

			string configuration = null;
			// Each row overwrites the previous value, so with several matches the last one read is
			// returned; null if none match.
			using (System.Data.IDataReader reader = access.Connection.ADOReader)
			{
				while (reader.Read())
				{
					configuration = (string)reader["CONFIGURATION"];
				}
			}

			return configuration;
		}

		/// <summary>
		/// Returns the PERSONID of the first WORDPRESS job read, or Guid.Empty if there is none;
		/// returning inside the using still disposes the reader.
		/// </summary>
		private Guid LoadPersonIdToReplaceWordpress(Access access)
		{
			const string query = "SELECT PERSONID FROM JOB WHERE TYPE = 'WORDPRESS'";
			access.Query(query, null);

			Guid personId = Guid.Empty;

			using (System.Data.IDataReader reader = access.Connection.ADOReader)
			{
				while (reader.Read())
				{
					personId = (Guid)reader["PERSONID"];
					return personId;
				}
			}

			return personId;
		}

		private void UpdateNotificationsToPersonWordpress(Access access)
		{
			foreach (Tuple<Guid, string> pair in LoadPersonWordpressJobConfigurations(access))
			{
				var properties = pair.Item2.FromJson<Properties2902>();
				const string query = "UPDATE NOTIFICATION SET EMAIL = @EMAIL WHERE TYPE = 'PERSON' AND PERSONID = @PERSONID";
				var parameters = new Parameters();
				// Every PERSON notification of that person gets the same address, and no job is
				// skipped when its configuration lacks an Email.
				parameters.Add("EMAIL", properties.Email);
				parameters.Add("PERSONID", pair.Item1);
				access.ExecuteCommand(query, parameters);
			}
		}

		private IList<Tuple<Guid, string>> LoadPersonWordpressJobConfigurations(Access access)
		{
			const string query = "SELECT PERSONID, CONFIGURATION FROM JOB WHERE TYPE = 'PERSON_WORDPRESS'";
			access.Query(query, null);

			IList<Tuple<Guid, string>> list = new List<Tuple<Guid, string>>();

			using (System.Data.IDataReader reader = access.Connection.ADOReader)
			{
				while (reader.Read())
				{
					Tuple<Guid, string> pair = Tuple.Create((Guid)reader["PERSONID"], (string)reader["CONFIGURATION"]);
					list.Add(pair);
				}
			}

			return list;
		}

		private class Configuration2902
		{
			public bool Enabled { get; set; }

			public int Interval { get; set; }
		}

		private class Properties2902
		{
			public string Email { get; set; }
		}
	}
}
