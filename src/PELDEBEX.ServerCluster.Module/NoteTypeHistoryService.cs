using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 线索类型历史记录服务类
    /// </summary>
    public class NoteTypeHistoryService
        : ObjectHistoryService<NoteTypeHistory>, INoteTypeHistoryService
    {
        /// <summary>
        /// 初始化线索类型历史记录服务类新的实例
        /// </summary>
        /// <param name="noteTypeHistoryDao">线索类型历史记录数据访问接口</param>
        public NoteTypeHistoryService(INoteTypeHistoryDao noteTypeHistoryDao)
            : base(noteTypeHistoryDao)
        { }
    }
}
