/*
 * Describes an opportunity view whose entity type follows its stage: OpportunityCompletedWon when
 * the stage is completed-won, Opportunity otherwise.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;

    using Entity;
    using Object;

    /// <summary>
    ///     机会视图
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpportunityView : EntityView
    {
        /// <summary>
        ///     实体类型
        /// </summary>
        public override EntityType Type
        {
            get
            {
                // Reads IsCompletedWon on each access, so changing Stage changes the reported type
                // at once.
                return Stage.IsCompletedWon ? EntityType.OpportunityCompletedWon : EntityType.Opportunity;
            }
            // Assignments are ignored because the value is always derived from Stage.
            set
            {
            }
        }

        /// <summary>
        ///     成交阶段
        /// </summary>
        [DataMember]
        public OpportunityStage Stage { get; set; }
    }
}
