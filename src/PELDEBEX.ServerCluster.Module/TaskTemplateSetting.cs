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
        [DataMember]
        public bool ShowSubject { get; set; }

        /// <summary>
        /// 显示内容
        /// </summary>
        [DataMember]
        public bool ShowDescription { get; set; }

        /// <summary>
        /// 显示负责人
        /// </summary>
        [DataMember]
        public bool ShowAssignee { get; set; }

        /// <summary>
        /// 显示完成度
        /// </summary>
        [DataMember]
        public bool ShowPercentComplete { get; set; }
    }
}
