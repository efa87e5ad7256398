using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Extension;

namespace PELDEBEX.Client.Entity
{
    /// <summary>
    /// 自定义字段数据类
    /// </summary>
    public class CustomFieldsData
    {
        /// <summary>
        /// 实体项目列表
        /// </summary>
        public List<PELDEBEX.ServerCluster.MetaData.IEntityMeta> Metadatas { get; set; }
        /// <summary>
        /// 当前对象
        /// </summary>
        public PELDEBEX.ServerCluster.Extension.ObjectExtension Extension { get; set; }
        /// <summary>
        /// 当前实体类型
        /// </summary>
        public PELDEBEX.ServerCluster.Object.MetaType MetaType { get; set; }
    }
}
