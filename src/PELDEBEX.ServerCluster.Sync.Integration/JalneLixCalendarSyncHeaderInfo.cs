using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// 用于表示Calendar同步文件头信息的类。
    /// </summary>
    [Serializable]
    public class JalneLixCalendarSyncHeaderInfo
    {
        /// <summary>
        /// Never set means DateTime.MinValue, which sorts before any real timestamp.
        /// </summary>
        private DateTime lastLoadMaxCalendarTimestamp;

        /// <summary>
        /// 获取或设置LastLoadMaxCalendarTimestamp。
        /// </summary>
        public DateTime LastLoadMaxCalendarTimestamp
        {
            // Holds the largest calendar timestamp from the last load.
            get { return lastLoadMaxCalendarTimestamp; }
            set { lastLoadMaxCalendarTimestamp = value; }
        }
    }
}
