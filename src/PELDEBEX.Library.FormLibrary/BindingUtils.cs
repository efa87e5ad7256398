/*
 * Converters for WinForms Binding Format and Parse events; each one replaces e.Value in place.
 * They invert booleans, turn dates into short strings or local and UTC time, and describe reminder
 * lead times. They also map reminder objects to and from check-box values and format durations
 * given in seconds. Most cast e.Value directly, so they expect the bound type they were written
 * for.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.FormLibrary
{
    public static class BindingUtils
    {
        public static void SwitchBool(object sender, ConvertEventArgs e)
        {
            // Works in both directions, since inverting twice restores the original value.
            e.Value = !(bool)e.Value;
        }

        public static void ShortDateFormat(object sender, ConvertEventArgs e)
        {
            if (e.Value == null || !(e.Value is DateTime))
            {
                e.Value = string.Empty;
                return;
            }

            var _val = (DateTime)e.Value;
            // Dates at or before SqlDateTime.MinValue (1 Jan 1753) count as empty and show as
            // blank text; any other date becomes a culture-specific short date.
            if (_val <= System.Data.SqlTypes.SqlDateTime.MinValue.Value)
            {
                e.Value = string.Empty;
                return;
            }

            e.Value = ((DateTime)e.Value).ToString("d");
        }

        public static void SwitchToLocalTime(object sender, ConvertEventArgs e)
        {
            if (e.Value == null || !(e.Value is DateTime))
            {
                e.Value = string.Empty;
                return;
            }

            var _val = (DateTime)e.Value;
            var _dt = new DateTime(1900, 1, 1);
            // Dates before 1 Jan 1900 show as blank. Other dates go through ToLocalTime, which
            // converts Utc and Unspecified kinds and leaves Local values as they are.
            if (_val < _dt)
            {
                e.Value = string.Empty;
                return;
            }

            e.Value = ((DateTime)e.Value).ToLocalTime();
        }

        public static void SwitchToUTCTime(object sender, ConvertEventArgs e)
        {
            // DBNull passes through unchanged; any other value must be a DateTime, or the cast
            // throws.
            if (e.Value != DBNull.Value)
            {
                e.Value = ((DateTime)e.Value).ToUniversalTime();
            }
        }

        public static void SwitchToReminderString(object sender, ConvertEventArgs e)
        {
            // Minutes before start become a label. Negative values mean no reminder, and exact 60,
            // 720, 1440, 10080 and 43200 get fixed wording. Other values are truncated by integer
            // division: 119 gives 1 hour, 2000 gives 2000/1440 = 1 day, and 20160 gives 2 weeks.
            int _value = (int)e.Value;
            if (_value < 0)
            {
                e.Value = "无需提醒";
            }
            else if (_value < 60)
            {
                e.Value = $"提前{_value}分钟提醒";
            }
            else if (_value == 60)
            {
                int _hourValue = _value / 60;
                e.Value = $"提前{_hourValue}小时提醒";
            }
            else if (_value < (60 * 12))
            {
                int _hourValue = _value / 60;
                e.Value = $"提前{_hourValue}小时提醒";
            }
            else if (_value == (60 * 12))
            {
                e.Value = $"提前半天提醒";
            }
            else if (_value < (24 * 60))
            {
                int _hourValue = _value / 60;
                e.Value = $"提前{_hourValue}小时提醒";
            }
            else if (_value == (24 * 60))
            {
                e.Value = $"提前一天提醒";
            }
            else if (_value < (24 * 7 * 60))
            {
                int _dayValue = _value / (24 * 60);
                e.Value = $"提前{_dayValue}天提醒";
            }
            else if (_value == ((24 * 7 * 60)))
            {
                e.Value = $"提前一周提醒";
            }
            else if (_value < (24 * 30 * 60))
            {
                int _weekValue = _value / (24 * 7 * 60);
                e.Value = $"提前{_weekValue}周提醒";
            }
            else if (_value >= (24 * 30 * 60))
            {
                // Reached for every value of 43200 or more (a 30-day month); 86400 gives 2 months.
                int _monthValue = _value / (24 * 30 * 60);
                e.Value = _monthValue == 1 ? "提前一个月提醒" : $"提前{_monthValue}月提醒";
            }
        }

        public static void SwitchToReminderMinutes(object sender, ConvertEventArgs e)
        {
            var _val = ReminderUtils.StringToTimeSpan((string)e.Value);
            // TotalMinutes is truncated by the int cast, so any seconds are lost.
            e.Value = (int)_val.TotalMinutes;
        }

        public static void SwitchReminderCheck(object sender, ConvertEventArgs e)
        {
            // Any reminder object checks the box and null clears it; the next four converters go
            // the other way.
            e.Value = (e.Value != null);
        }

        public static void SwitchTaskEmailReminder(object sender, ConvertEventArgs e)
        {
            var _ifReminder = (bool)e.Value;

            // A checked box always yields a new email reminder at 15 minutes, which replaces any
            // earlier lead time on the bound object.
            var _val = new TaskReminder
            {
                Type = ReminderType.Email,
                TimeBeforeStart = 15
            };
            e.Value = _ifReminder ? _val : null;
        }

        public static void SwitchTaskPopupReminder(object sender, ConvertEventArgs e)
        {
            var _ifReminder = (bool)e.Value;

            var _val = new TaskReminder
            {
                Type = ReminderType.Popup,
                TimeBeforeStart = 15
            };
            e.Value = _ifReminder ? _val : null;
        }

        public static void SwitchOpportunityEmailReminder(object sender, ConvertEventArgs e)
        {
            var _ifReminder = (bool)e.Value;

            var _val = new OpportunityReminder
            {
                Type = ReminderType.Email,
                TimeBeforeStart = 15
            };
            e.Value = _ifReminder ? _val : null;
        }

        public static void SwitchOpportunityPopupReminder(object sender, ConvertEventArgs e)
        {
            var _ifReminder = (bool)e.Value;

            var _val = new OpportunityReminder
            {
                Type = ReminderType.Popup,
                TimeBeforeStart = 15
            };
            e.Value = _ifReminder ? _val : null;
        }

        /// <summary>
        /// e.Value must be an int count of seconds, for example 90 for a minute and a half.
        /// </summary>
        public static void SwitchToTimeSpan(object sender, ConvertEventArgs e)
        {
            e.Value = Format.FormatDuration(TimeSpan.FromSeconds((int)e.Value));
        }
    }
}
