using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 线索类型服务代理类
    /// </summary>
    public class NoteTypeServiceProxy
        : PropertyObjectServiceProxy<NoteType, INoteTypeService, IObjectMessageService>, INoteTypeService
    {
        /// <summary>
        /// 初始化线索类型服务代理类新的实例
        /// </summary>
        /// <param name="noteTypeService">线索类型服务接口</param>
        /// <param name="objectMessageService">对象消息服务接口</param>
        public NoteTypeServiceProxy(INoteTypeService noteTypeService,
            IObjectMessageService objectMessageService)
            : base(noteTypeService, objectMessageService)
        { }
    }
}
