/*
 * Under a timing scope labelled "Update Temporary Page", rewrites the TYPE column of PAGE rows
 * currently typed as one of seven listed values with the Type property parsed from each row's
 * SETTINGS JSON. All matching rows are loaded first, then updated one by one by ID.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Personal
{
	public class UpdateData159 : IUpdateData
	{
		public void Run(Access access)
		{
			using (new MeasureExecutionTime("Update Temporary Page"))
			{
				UpdateTemporaryPage2024(access);
			}
		}

		private void UpdateTemporaryPage2024(Access access)
		{
			foreach (Tuple<Guid, string> typeIdPair in LoadPageSettings2024(access))
			{
				var properties = typeIdPair.Item2.FromJson<Properties2024>();
				const string query = "UPDATE PAGE SET TYPE = @TYPE WHERE ID = @ID";
				var parameters = new Parameters();
				// When SETTINGS has no Type, an empty string is stored rather than null.
				parameters.Add("TYPE", properties.Type ?? string.Empty);
				parameters.Add("ID", typeIdPair.Item1);
				access.ExecuteCommand(query, parameters);
			}
		}

		private IList<Tuple<Guid, string>> LoadPageSettings2024(Access access)
		{
			string query = @"SELECT ID, SETTINGS FROM PAGE WHERE TYPE = 'CATEGORY' OR TYPE = 'VIDEO' OR TYPE = 'IMAGE' OR TYPE = 'JINGLE' OR TYPE = 'FILE' OR TYPE = 'SELECT2GO_SURVEY' OR TYPE = 'VIDEO_II'";
			access.Query(query, null);

			IList<Tuple<Guid, string>> list = new List<Tuple<Guid, string>>();

			// The reader is disposed here, before the caller starts issuing UPDATE commands.
			using (System.Data.IDataReader reader = access.Connection.ADOReader)
			{
				while (reader.Read())
				{
					Tuple<Guid, string> pair = Tuple.Create((Guid)reader["ID"], (string)reader["SETTINGS"]);
					list.Add(pair);
				}
			}

			return list;
		}

		private class Properties2024
		{
			public string Type { get; set; }
		}
	}
}
