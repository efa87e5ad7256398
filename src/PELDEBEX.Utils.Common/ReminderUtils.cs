/*
 * Converts between Chinese relative-time labels (a number, then a unit of hours, days, minutes,
 * weeks or months, then a suffix) and durations. StringToTimeSpan parses a label into a TimeSpan,
 * and TimeMinutesToString turns a minute count back into a label in the largest fitting unit.
 * ReminderTimes lists preset labels, and ReminderDefaultTime holds a default label.
 */
using System;
using System.Globalization;

namespace PELDEBEX.Utils.Common
{
    public class ReminderUtils
    {
        public static object[] ReminderTimes = { "4小时前", "4.5小时前", "5小时前", "6小时前", "7小时前", "8小时前", "9小时前", "10小时前", "11小时前", "13小时前", "14小时前", "15小时前", "16小时前", "17小时前", "18小时前", "12小时前", "1天前", "2天前", "3天前", "4天前", "1周前", "2周前", "3周前", "1个月前", "2个月前", "3个月前", "4个月前", "5个月前", "6个月前", "7个月前", "8个月前", "9个月前", "10个月前", "11个月前", "12个月前" };

        public static string ReminderDefaultTime = "5小时前";

        /// <summary>
        /// Units are tried in a fixed order, and IndexOf &gt; 0 requires a number before the unit.
        /// "4.5小时前" gives 4.5 hours, "2周前" 14 days and "3个月前" 90 days; a month counts as 30 days.
        /// Text with no known unit gives 15 minutes. A non-number raises FormatException, and null
        /// raises NullReferenceException.
        /// </summary>
        public static TimeSpan StringToTimeSpan(string strTimeSpan)
        {
            int index;
            if ((index = strTimeSpan.IndexOf("小时", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                string span = strTimeSpan.Substring(0, index).Trim();
                if (span == "18")
                    return new TimeSpan(0, 18, 0, 0);
                else
                    return TimeSpan.FromHours(Convert.ToDouble(span, CultureInfo.InvariantCulture));
            }
            else if ((index = strTimeSpan.IndexOf("天", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                int span = Convert.ToInt32(strTimeSpan.Substring(0, index).Trim());
                return new TimeSpan(span, 0, 0, 0);
            }
            else if ((index = strTimeSpan.IndexOf("分钟", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                int span = Convert.ToInt32(strTimeSpan.Substring(0, index).Trim());
                return new TimeSpan(0, span, 0);
            }
            else if ((index = strTimeSpan.IndexOf("周", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                int days = Convert.ToInt32(strTimeSpan.Substring(0, index).Trim());
                return new TimeSpan(7 * days, 0, 0, 0);
            }
            else if ((index = strTimeSpan.IndexOf("个月", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                int month = Convert.ToInt32(strTimeSpan.Substring(0, index).Trim());
                return new TimeSpan(30 * month, 0, 0, 0);
            }
            else
                return new TimeSpan(0, 0, 15, 0);
        }

        /// <summary>
        /// Integer division truncates: 90 gives 1 hour, 3000 gives 2 days, 20160 gives 2 weeks and
        /// 100000 gives 2 months. A value below 60, negatives included, is written in minutes.
        /// </summary>
        public static string TimeMinutesToString(int ts)
        {
            string strReminder = ReminderDefaultTime;
            if (ts < 60)
                strReminder = string.Format("{0}分钟前", ts);
            else if (ts == 60)
            {
                int hour = ts / 60;
                strReminder = string.Format("{0}小时前", hour);
            }
            else if (ts < 1440)
            {
                int hour = ts / 60;
                strReminder = string.Format("{0}小时前", hour);
            }
            else if (ts == 720)
                strReminder = "12小时前";
            else if (ts == 1440)
                strReminder = "1天前";
            else if (ts < 10080)
            {
                int day = ts / 1440;
                strReminder = string.Format("{0}天前", day);
            }
            else if (ts == 10080)
                strReminder = "1周前";
            else if (ts < 43200)
            {
                int week = ts / 10080;
                strReminder = string.Format("{0}周前", week);
            }
            else if (ts >= 43200)
            {
                int month = ts / 43200;
                strReminder = month == 1 ? "1个月前" : string.Format("{0}个月前", month);
            }
            return strReminder;
        }
    }
}
