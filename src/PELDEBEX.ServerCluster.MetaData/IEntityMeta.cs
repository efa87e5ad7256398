using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.MetaData
{
    using Object;

    /// <summary>
    /// 元数据（数据字典）
    /// </summary>
    public interface IEntityMeta : IOrderIndex, IName, ICloneable
    {
        /// <summary>
        /// 列名
        /// </summary>
        string ColumnName { get; set; }

        /// <summary>
        /// 列描述
        /// </summary>
        string Description { get; set; }
        /// <summary>
        /// 数据类型
        /// </summary>
        DataType DataType { get; set; }
        /// <summary>
        /// 数据长度
        /// </summary>
        int ColumnLength { get; set; }

        /// <summary>
        /// 逻辑删除
        /// </summary>
        bool IsDeleted { get; set; }

        /// <summary>
        /// 是否可以打印
        /// </summary>
        bool Printable { get; set; }

        /// <summary>
        /// 当前列值
        /// 根据DataType类型生成，
        /// 为combo时 “key=value”
        /// 其它类型——数据类型
        /// </summary>
        IList<string> DataValues { get; set; }

        /// <summary>
        /// 允许多选
        /// </summary>
        bool AllowMultipleSelect { get; set; }

        /// <summary>
        /// 明细栏名称
        /// </summary>
        string SectionName { get; set; }

        /// <summary>
        /// 允许访问的终端类型
        /// </summary>
        IList<MetaType> MetaTypes { get; set; }
    }
}
