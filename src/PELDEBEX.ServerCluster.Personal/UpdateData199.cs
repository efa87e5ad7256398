/*
 * A one-off data update that clears files from a fixed list of folders and then removes duplicate
 * schedule entry rows. Run first passes each listed folder that exists to Disk.DeleteAllFiles and
 * skips the rest. It then has GetDuplicateIds read all entries for one fixed appointment instance
 * and decide which row ids are redundant. The reader is disposed before DeleteDuplicateRows issues
 * one DELETE per collected id. An empty id list leads to no DELETE commands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;
namespace PELDEBEX.ServerCluster.Personal
{
	public class UpdateData199 : IUpdateData
	{
		private readonly Microsoft.Extensions.Logging.ILogger logger;
		public void Run(PELDEBEX.ServerCluster.Database.Access access)
		{
			var folders = new List<string>();
			folders.Add(@"\\10.10.1.21\Items\Contact\12500");
			folders.Add(@"\\10.10.1.21\Items\Contact\12530");
			folders.Add(@"\\10.10.1.21\Items\Contact\96784");
			folders.Add(@"\\10.10.1.21\Items\Contact\96812");
			folders.Add(@"\\10.10.1.21\Items\Contact\96720");
			folders.Add(@"\\10.10.1.21\Items\Contact\96754");
			folders.Add(@"\\10.10.1.21\Items\Contact\96852");
			IList<Guid> ids;
			foreach (var folder in folders)
			{
				if (System.IO.Directory.Exists(folder))
					Disk.DeleteAllFiles(folder, true);
			}
			this.logger.LogInformation("As of 05.07.2022 we have duplicate rows to remove");
			ids = GetDuplicateIds(access);
			this.logger.LogInformation("We found duplicates, removing them");
			DeleteDuplicateRows(access, ids);
		}
		private IList<Guid> GetDuplicateIds(PELDEBEX.ServerCluster.Database.Access access)
		{
			// Ordering by EntryStart and then Timestamp puts rows for the same start next to each
			// other, oldest first. The first row seen for a start is therefore the oldest, and a
			// tie on timestamp drops the later row.
			string sql = $@"SELECT ent.Id, ent.AppointmentInstanceId, ent.EntryStart, ent.Timestamp, ent.RecurrenceType FROM dbo.ScheduleAppointmentInstanceEntry ent WITH (READUNCOMMITTED) WHERE ent.AppointmentInstanceId = '580bd155-0bab-4b0f-bbb5-a8d67d2f492d' ORDER BY ent.AppointmentInstanceId, ent.EntryStart, ent.Timestamp";
			access.Query(sql, null, 30);
			// Groups entries by instance and then by EntryStart, holding the one row currently
			// kept for each start. With the query's fixed filter, the outer level has at most one
			// key.
			IDictionary<Guid, IDictionary<DateTime, Appiontment>> final = new Dictionary<Guid, IDictionary<DateTime, Appiontment>>();
			IList<Guid> result = new List<Guid>();
			using (IDataReader reader = access.Connection.ADOReader)
			{
				while (reader.Read())
				{
					Guid id = (((IDataRecord)reader)["Id"] == DBNull.Value) ? Guid.Empty : ((Guid)(((IDataRecord)reader)["Id"]));
					Guid appointmentInstanceId = ((Guid)(((IDataRecord)reader)["AppointmentInstanceId"]));
					DateTime entryStart = ((DateTime)(((IDataRecord)reader)["EntryStart"]));
					DateTime timestamp = ((DateTime)(((IDataRecord)reader)["Timestamp"]));
					// Enum.Parse throws unless the column text matches a RecurrenceType name
					// exactly.
					RecurrenceType recurrenceType = (RecurrenceType)Enum.Parse(typeof(RecurrenceType), ((string)(((IDataRecord)reader)["RecurrenceType"])));
					IDictionary<DateTime, Appiontment> dictionary;
					if (!final.TryGetValue(appointmentInstanceId, out dictionary))
					{
						dictionary = new Dictionary<DateTime, Appiontment>();
						final.Add(appointmentInstanceId, dictionary);
					}
					Appiontment data;
					if (!dictionary.TryGetValue(entryStart, out data))
					{
						data = new Appiontment
						{
							Id = id,
							Timestamp = timestamp,
							RecurrenceType = recurrenceType,
						};
						dictionary.Add(entryStart, data);
					}
					else if (data.RecurrenceType == RecurrenceType.DeletedOccurrence)
					{
						if (recurrenceType == RecurrenceType.ChangedOccurrence)
							result.Add(id);
						else if (data.Timestamp >= timestamp)
							result.Add(id);
						else
						{
							result.Add(data.Id);
							dictionary[entryStart] = new Appiontment
							{
								Id = id,
								Timestamp = timestamp,
								RecurrenceType = recurrenceType,
							};
						}
					}
					else if (recurrenceType == RecurrenceType.DeletedOccurrence)
					{
						result.Add(data.Id);
						dictionary[entryStart] = new Appiontment
						{
							Id = id,
							Timestamp = timestamp,
							RecurrenceType = recurrenceType,
						};
					}
					else if (data.Timestamp >= timestamp)
						result.Add(id);
					else
					{
						result.Add(data.Id);
						dictionary[entryStart] = new Appiontment
						{
							Id = id,
							Timestamp = timestamp,
							RecurrenceType = recurrenceType,
						};
					}
				}
			}
			return result;
		}
		private void DeleteDuplicateRows(PELDEBEX.ServerCluster.Database.Access access, IList<Guid> ids)
		{
			foreach (Guid id in ids)
			{
				// One parameterized command per id, so each row is deleted separately.
				string sql = $@"DELETE FROM dbo.ScheduleAppointmentInstanceEntry WHERE Id = @Id";
				Parameters param = new Parameters();
				param.Add("Id", id);
				access.ExecuteCommand(sql, param, 30);
			}
		}
		public UpdateData199()
		{
			// Inside the constructor, GetCurrentMethod returns the constructor, so the logger is
			// named after UpdateData199.
			this.logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
		}
		/// <summary>
		/// The row currently kept for one EntryStart during duplicate detection.
		/// </summary>
		internal class Appiontment
		{
			private Guid id;
			private DateTime timestamp;
			private UpdateData199.RecurrenceType recurrenceType;
			public Guid Id
			{
				get
				{
					return this.id;
				}
				set
				{
					this.id = value;
				}
			}
			public DateTime Timestamp
			{
				get
				{
					return this.timestamp;
				}
				set
				{
					this.timestamp = value;
				}
			}
			public UpdateData199.RecurrenceType RecurrenceType
			{
				get
				{
					return this.recurrenceType;
				}
				set
				{
					this.recurrenceType = value;
				}
			}
			public Appiontment()
			{
			}
		}
		/// <summary>
		/// The names must match the RecurrenceType column text exactly, because rows are parsed by
		/// name.
		/// </summary>
		public enum RecurrenceType
		{
			ChangedOccurrence,
			DeletedOccurrence
		}
	}
}
