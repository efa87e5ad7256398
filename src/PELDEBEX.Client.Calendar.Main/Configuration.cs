/*
 * Holds the user id, a cache id and the start and end of the time window used to load calendar
 * items, and derives a cache file path from the cache id.
 */
using System;
using System.IO;
using PELDEBEX.Client.Global;

namespace PELDEBEX.Client.Calendar.Main
{
	internal class Configuration : IConfiguration
	{
		private DateTime _startTime;

		private DateTime _endTime;

		private Guid _userId;

		private string _cacheIDString;

		public DateTime EndTime
		{
			get
			{
				return _endTime;
			}
			set
			{
				_endTime = value;
			}
		}

		public DateTime StartTime
		{
			get
			{
				return _startTime;
			}
			set
			{
				_startTime = value;
			}
		}

		public Guid UserId
		{
			get
			{
				return _userId;
			}
			set
			{
				_userId = value;
			}
		}

		public string CacheIDString
		{
			get
			{
				return _cacheIDString;
			}
			set
			{
				_cacheIDString = value;
			}
		}

		/// <summary>
		/// A cache id of "abc" gives DataPath\Calendar_abc.log. A null id gives "Calendar_.log".
		/// </summary>
		public string CacheFilePath => Path.Combine(Global.Global.DataPath, "Calendar_" + CacheIDString + ".log");

		/// <summary>
		/// Neither constructor nor setters check that end comes after start.
		/// </summary>
		public Configuration(Guid userId, string cacheIDString, DateTime start, DateTime end)
		{
			UserId = userId;
			CacheIDString = cacheIDString;
			_startTime = start;
			_endTime = end;
		}

		public override string ToString()
		{
			return $"[{StartTime}]-[{EndTime}]";
		}
	}
}
