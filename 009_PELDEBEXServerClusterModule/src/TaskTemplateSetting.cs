using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 任务模板设置信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskTemplateSetting
    {
        /// <summary>
        /// 显示标题
        /// </summary>
        public bool ShowSubject { get; set; }

        /// <summary>
        /// 显示内容
        /// </summary>
        public bool ShowDescription { get; set; }

        /// <summary>
        /// 显示负责人
        /// </summary>
        public bool ShowAssignee { get; set; }

        /// <summary>
        /// 显示完成度
        /// </summary>
        public bool ShowPercentComplete { get; set; }
    }
}
