using System;
using System.Collections.Generic;
using PELDEBEX.Client.Config;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server;

namespace PELDEBEX.Client.Framework.Calendar.Editor.EventArgs
{
    /// <summary>Asks the calendar editor for a new appointment that follows up a task, linked to its entities.</summary>
    public class ComposeNewTaskAppointmentArgs : System.EventArgs
    {
        public ComposeNewTaskAppointmentArgs(string title, IList<PELDEBEX.ServerCluster.Object.Entity> entities, Guid taskId, Guid userId)
        {
            Title = title;
            Entities = entities;
            TaskId = taskId;
            UserId = userId;
        }

        public string Title { get; }
        public IList<PELDEBEX.ServerCluster.Object.Entity> Entities { get; }
        public Guid TaskId { get; }
        public Guid UserId { get; }
    }
}

namespace PELDEBEX.Client.Framework.Default.EventArgs
{
    /// <summary>The reminders that fell due, handed to the module that shows them.</summary>
    public class ShowReminderEventArgs : System.EventArgs
    {
        public ShowReminderEventArgs(IList<PELDEBEX.ServerCluster.Entity.ReminderViewModel> reminders) { Reminders = reminders; }

        public IList<PELDEBEX.ServerCluster.Entity.ReminderViewModel> Reminders { get; }
    }
}

namespace PELDEBEX.Client.Framework.Common
{
    /// <summary>A server setting that was read or changed.</summary>
    public class ServerSettingEventArgs : System.EventArgs
    {
        public ServerSettingEventArgs(ServerSetting serverSetting) { ServerSetting = serverSetting; }

        public ServerSetting ServerSetting { get; }
    }
}

namespace PELDEBEX.Client.Framework.DateBrowser.EventArgs
{
    /// <summary>The date ranges that the date browser offers.</summary>
    public class DateLoadEventArgs : System.EventArgs
    {
        public DateLoadEventArgs(IList<DateRangeType> dateRangeTypes) { DateRangeTypes = dateRangeTypes; }

        public IList<DateRangeType> DateRangeTypes { get; }
    }
}

namespace PELDEBEX.Client.Resources
{
    /// <summary>Caption keys of the task editor; as in KeyConstants.cs, a key is its own name.</summary>
    public static class LanguageResource
    {
        public const string S1035 = nameof(S1035);
        public const string S1074 = nameof(S1074);
    }
}

namespace PELDEBEX.Client.Framework.Default.EventArgs
{
    public enum ItemUpdatedType { Insert, Update, Delete }

    /// <summary>An item that was inserted, updated or deleted, as the modules that show it are told.</summary>
    public class ItemUpdatedEventArgs<T> : System.EventArgs
    {
        public ItemUpdatedEventArgs(T item, ItemUpdatedType type)
        {
            Item = item;
            Type = type;
        }

        public T Item { get; }
        public ItemUpdatedType Type { get; }
    }
}
