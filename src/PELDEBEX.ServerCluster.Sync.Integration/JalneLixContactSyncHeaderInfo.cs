/*
 * Holds a single settable DateTime named for the highest contact timestamp seen at the last load;
 * until it is set it keeps default(DateTime), which is DateTime.MinValue.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// 用于表示Contact同步文件头信息的类。
    /// </summary>
    [Serializable]
    public class JalneLixContactSyncHeaderInfo
    {
        private DateTime lastLoadMaxContactTimestamp;

        /// <summary>
        /// 获取或设置LastLoadMaxContactTimestamp。
        /// </summary>
        public DateTime LastLoadMaxContactTimestamp
        {
            get { return lastLoadMaxContactTimestamp; }
            set { lastLoadMaxContactTimestamp = value; }
        }
    }
}
