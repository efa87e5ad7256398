/*
 * Loads and saves client settings, each settings class as one XML file in the client's data
 * folder. ConfigFile<T> keeps one shared instance per class, read lazily on the first InstanceOf
 * call, and SaveConfig writes that whole object back to the file. ItemList holds the settings of
 * each kind of list. Each list has a DateValue that turns a named range into UTC bounds relative
 * to the current day. Layout records control bounds under a kind and a name, and it writes its
 * file again every time an entry is saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Config
{
    public enum DateRangeType
    {
        AllDates,
        Today,
        LastWeek,
        ThisWeek,
        NextWeek,
        LastMonth,
        ThisMonth,
        NextMonth,
        LastYear,
        Custom
    }

    /// <summary>A date range that a list shows: a named range (relative to today) or a custom one.</summary>
    public class DateValue
    {
        public DateValue() { }

        public DateValue(DateRangeType type, DateTime from = default, DateTime to = default)
        {
            Type = type;
            From = from;
            To = to;
        }

        public DateRangeType Type { get; set; }

        /// <summary>The custom range's bounds (local time).</summary>
        public DateTime From { get; set; }
        public DateTime To { get; set; }

        /// <summary>
        /// The unbounded lower end of AllDates passes through without conversion, so callers can
        /// compare against DateTime.MinValue. A Custom range whose From was never set also yields
        /// MinValue here.
        /// </summary>
        public DateTime FromUtc => Range().Item1 == DateTime.MinValue ? DateTime.MinValue : Range().Item1.ToUniversalTime();
        public DateTime ToUtc => Range().Item2 == DateTime.MaxValue ? DateTime.MaxValue : Range().Item2.ToUniversalTime();

        private Tuple<DateTime, DateTime> Range()
        {
            DateTime today = DateTime.Today;
            // DayOfWeek counts Sunday as 0, so weeks start on Sunday. For example, if today is
            // Wednesday (3), week is three days back, and ThisWeek runs from that Sunday up to the
            // next one.
            DateTime week = today.AddDays(-(int)today.DayOfWeek);
            DateTime month = new DateTime(today.Year, today.Month, 1);
            switch (Type)
            {
                // Every named range is half-open: the end is the midnight after the last included
                // day.
                case DateRangeType.Today: return Tuple.Create(today, today.AddDays(1));
                case DateRangeType.LastWeek: return Tuple.Create(week.AddDays(-7), week);
                case DateRangeType.ThisWeek: return Tuple.Create(week, week.AddDays(7));
                case DateRangeType.NextWeek: return Tuple.Create(week.AddDays(7), week.AddDays(14));
                case DateRangeType.LastMonth: return Tuple.Create(month.AddMonths(-1), month);
                case DateRangeType.ThisMonth: return Tuple.Create(month, month.AddMonths(1));
                case DateRangeType.NextMonth: return Tuple.Create(month.AddMonths(1), month.AddMonths(2));
                case DateRangeType.LastYear: return Tuple.Create(new DateTime(today.Year - 1, 1, 1), new DateTime(today.Year, 1, 1));
                // Custom bounds are returned exactly as stored, so a To at midnight excludes the
                // rest of that day.
                case DateRangeType.Custom: return Tuple.Create(From, To);
                // Also reached for AllDates, which yields an unbounded range.
                default: return Tuple.Create(DateTime.MinValue, DateTime.MaxValue);
            }
        }

        /// <summary>
        /// Custom ranges are shown with the culture's short date pattern, and named ones by their
        /// enum name.
        /// </summary>
        public override string ToString() => Type == DateRangeType.Custom ? $"{From:d} - {To:d}" : Type.ToString();
    }

    /// <summary>The settings of one kind of list: its date range, preview pane, editor window and entity levels.</summary>
    public class ItemListConfig
    {
        public bool TopMost { get; set; }
        public bool ShowPreview { get; set; } = true;
        public bool ShowCompleted { get; set; } = true;
        public bool ShowClosed { get; set; }
        public DateValue DateValue { get; set; } = new DateValue(DateRangeType.AllDates);
        public List<EntityType> DeepEntityTypes { get; set; } = new List<EntityType>();

        /// <summary>
        /// A type is Deep only if it is listed; every unlisted type counts as Local.
        /// </summary>
        public EntityLevel GetEntityLevel(EntityType entityType) => DeepEntityTypes.Contains(entityType) ? EntityLevel.Deep : EntityLevel.Local;

        public void SetEntityLevel(EntityType entityType, EntityLevel level)
        {
            // Removing first keeps each type at most once, and setting Local only needs the
            // removal.
            DeepEntityTypes.Remove(entityType);
            if (level == EntityLevel.Deep)
            {
                DeepEntityTypes.Add(entityType);
            }
        }
    }

    /// <summary>The settings of every list, kept in ItemList.xml in the client's data folder.</summary>
    public partial class ItemList : ConfigFile<ItemList>
    {
        public ItemListConfig NoteConfig { get; set; } = new ItemListConfig();
        public ItemListConfig SavedSearchConfig { get; set; } = new ItemListConfig();
        public ItemListConfig GatheringConfig { get; set; } = new ItemListConfig();
        public ItemListConfig TaskConfig { get; set; } = new ItemListConfig();
        public ItemListConfig TicketConfig { get; set; } = new ItemListConfig();
        public ItemListConfig WaybillConfig { get; set; } = new ItemListConfig();
        public OpportunityListConfig OpportunityConfig { get; set; } = new OpportunityListConfig();
        public ItemListConfig RosterConfig { get; set; } = new ItemListConfig();

        /// <summary>
        /// These shortcuts go through InstanceOf, so the first access reads ItemList.xml.
        /// </summary>
        public static ItemListConfig Note => InstanceOf().NoteConfig;
        public static ItemListConfig SavedSearch => InstanceOf().SavedSearchConfig;
        public static ItemListConfig Gathering => InstanceOf().GatheringConfig;
        public static ItemListConfig Task => InstanceOf().TaskConfig;
        public static ItemListConfig Ticket => InstanceOf().TicketConfig;
        public static ItemListConfig Waybill => InstanceOf().WaybillConfig;
        public static OpportunityListConfig Opportunity => InstanceOf().OpportunityConfig;
        public static ItemListConfig Roster => InstanceOf().RosterConfig;
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>Settings kept in an XML file of the client's data folder named after their class (ItemList.xml, NoteFilter.xml, ...).</summary>
    public abstract class ConfigFile<T> where T : ConfigFile<T>, new()
    {
        /// <summary>
        /// Static fields are separate for each closed generic type, so every settings class has its
        /// own cached instance.
        /// </summary>
        private static T instance;

        /// <summary>
        /// The file name comes from the class name, so NoteFilter maps to NoteFilter.xml.
        /// </summary>
        private static string FilePath => Path.Combine(Global.Global.DataPath, typeof(T).Name + ".xml");

        public static T InstanceOf()
        {
            if (instance == null)
            {
                // The defaults are assigned before the read. If Deserialize throws on a malformed
                // file, later calls return these defaults and do not read the file again.
                instance = new T();
                if (File.Exists(FilePath))
                {
                    using (var stream = File.OpenRead(FilePath))
                    {
                        instance = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                    }
                }
            }
            return instance;
        }

        public void SaveConfig()
        {
            // File.Create truncates any existing file, so the serialized object replaces all
            // earlier content.
            using (var stream = File.Create(FilePath))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, this);
            }
        }
    }

    /// <summary>
    /// With no NoteFilter.xml present, both filters start out on.
    /// </summary>
    public class NoteFilter : ConfigFile<NoteFilter>
    {
        public bool CreatedByMe { get; set; } = true;
        public bool SharedWithMe { get; set; } = true;
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>The size and place of forms and panels, by kind and name, kept in Layout.xml in the client's data folder.</summary>
    public class Layout : ConfigFile<Layout>
    {
        public List<LayoutEntry> Entries { get; set; } = new List<LayoutEntry>();

        public void SaveLayout(string typeName, string name, System.Windows.Forms.Control control)
        {
            // Removing before adding keeps one entry per kind and name pair, and the newest bounds
            // win.
            Entries.RemoveAll(e => e.TypeName == typeName && e.Name == name);
            Entries.Add(new LayoutEntry { TypeName = typeName, Name = name, X = control.Left, Y = control.Top, Width = control.Width, Height = control.Height });
            // The whole layout list is written on each save, not just the changed entry.
            SaveConfig();
        }

        /// <summary>A form gets back its place and size; a panel its size.</summary>
        public void LoadLayout(string typeName, string name, System.Windows.Forms.Control control)
        {
            var entry = Entries.FirstOrDefault(e => e.TypeName == typeName && e.Name == name);
            if (entry == null)
                return;
            // Only forms get their position back. Setting Manual makes Windows Forms honour
            // Location instead of placing the form itself.
            if (control is System.Windows.Forms.Form form)
            {
                form.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                form.Location = new System.Drawing.Point(entry.X, entry.Y);
            }
            // Size is restored for any control, including panels.
            control.Size = new System.Drawing.Size(entry.Width, entry.Height);
        }
    }

    public class LayoutEntry
    {
        public string TypeName { get; set; }
        public string Name { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
