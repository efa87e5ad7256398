namespace PELDEBEX.ServerCluster.Module
{
	using System;
	using System.Collections.Generic;
	using PELDEBEX.ServerCluster.Entity;
	using PELDEBEX.ServerCluster.Property;

	/// <summary>
	/// Birthday Setting entity
	/// </summary>
	[Serializable]
	public class BirthdaySetting
	{
		/// <summary>
		/// Notification类型
		/// </summary>
		public enum NotificationUserType
		{
			/// <summary>
			/// 自己的
			/// </summary>
			Owned = 0,

			/// <summary>
			/// 所有人的
			/// </summary>
			AllVisible = 1,
		}

		/// <summary>
		/// Both dictionaries are keyed by Guid. The code does not require the two key sets to
		/// match.
		/// </summary>
		private IDictionary<Guid, TimeSpan> reminderTimes;
		private IDictionary<Guid, TimeZoneInfo> timeZoneInfos;
		private NotificationUserType notificationType;

		/// <summary>
		/// 提前时间
		/// </summary>
		public IDictionary<Guid, TimeSpan> ReminderTimes
		{
			get { return this.reminderTimes; }
			set { this.reminderTimes = value; }
		}

		/// <summary>
		/// 时区
		/// </summary>
		public IDictionary<Guid, TimeZoneInfo> TimeZoneInfos
		{
			get { return this.timeZoneInfos; }
			set { this.timeZoneInfos = value; }
		}

		/// <summary>
		/// 通知对象
		/// </summary>
		public NotificationUserType NotificationType
		{
			get { return this.notificationType; }
			set { this.notificationType = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BirthdaySetting"/> class.
		/// </summary>
		public BirthdaySetting()
		{
			// The dictionaries start empty rather than null, but the setters accept null, so
			// callers that replace them must handle it.
			this.ReminderTimes = new Dictionary<Guid, TimeSpan>();
			this.TimeZoneInfos = new Dictionary<Guid, TimeZoneInfo>();
		}
	}
}
