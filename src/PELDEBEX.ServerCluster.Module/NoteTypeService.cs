/*
 * Serves note type records through the generic property-object service, giving the base the type
 * data access object and keeping the note data access object so IsUsed can tell whether any note
 * still points at a type.
 */
using System;
using System.Linq;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 线索类型服务类
    /// </summary>
    public class NoteTypeService
        : PropertyObjectService<NoteType>, INoteTypeService
    {
        private readonly INoteDao _noteDao;

        /// <summary>
        /// 初始化线索类型服务类新的实例
        /// </summary>
        /// <param name="noteTypeDao">线索类型数据访问接口</param>
        /// <param name="noteDao">线索数据访问接口</param>
        public NoteTypeService(INoteTypeDao noteTypeDao, INoteDao noteDao)
            : base(noteTypeDao)
        {
            _noteDao = noteDao;
        }

        /// <summary>
        /// 判断是否己被使用
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>如果已被使用返回真，否则返回假</returns>
        public override bool IsUsed(Guid id)
        {
            // An empty id returns false without querying notes.
            if (id == Guid.Empty) return false;
            // True once any note's Type.Id equals the id, false otherwise.
            return _noteDao.GetQuery().Any(o => o.Type.Id == id);
        }
    }
}
