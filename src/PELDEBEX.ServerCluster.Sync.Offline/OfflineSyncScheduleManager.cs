using PELDEBEX.Library.Schedule;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    /// <summary>
    /// ScheduleManagerクラスの継承クラスです。個別設定に対応します。
    /// </summary>
    public class OfflineSyncScheduleManager : ScheduleManager<OfflineSyncConfiguration>
    {
        /// <summary>
        /// OfflineSyncScheduleManagerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="scheduleDao">スケジュール情報の管理操作設定を格納しているIScheduleDaoのインスタンス</param>
        /// <param name="task">スレッド実行処理を格納しているITaskのインスタンス</param>
        /// <param name="thread">スレッド操作設定を格納しているIThreadのインスタンス</param>
        /// <param name="dateTime">日時操作設定を格納しているIDateTimeのインスタンス</param>
        public OfflineSyncScheduleManager(IScheduleDao<OfflineSyncConfiguration> scheduleDao,PELDEBEX.Library.Schedule.ITask<OfflineSyncConfiguration> task,IThread thread
            ,IDateTime dateTime) : base(scheduleDao, task, thread, dateTime)
        {
        }

        /// <summary>
        /// OfflineSyncScheduleManagerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="scheduleDao">スケジュール情報の管理操作設定を格納しているIScheduleDaoのインスタンス</param>
        /// <param name="task">スレッド実行処理を格納しているITaskのインスタンス</param>
        public OfflineSyncScheduleManager(IScheduleDao<OfflineSyncConfiguration> scheduleDao,PELDEBEX.Library.Schedule.ITask<OfflineSyncConfiguration> task) : base(scheduleDao, task)
        {
        }
    }
}
