using System;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    /// <summary>
    /// オフライン同期のスケジュール設定を、指定したファイルパスに保存・復元するクラスです。
    /// </summary>
    public class OfflineSyncScheduleDao : PELDEBEX.Library.Schedule.ScheduleDao<OfflineSyncConfiguration>,IOfflineSyncScheduleDao
    {
        /// <summary>
        /// OfflineSyncScheduleDaoの新規インスタンスを初期化し、指定したファイルパスにスケジュール設定が保存・復元されるように設定します。
        /// </summary>
        /// <param name="scheduleFilePath">スケジュールファイルのパス</param>
        public OfflineSyncScheduleDao(String scheduleFilePath) : base(scheduleFilePath)
        {
        }
    }
}
