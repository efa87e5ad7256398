using System;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
	/// <summary>
	/// ClipadProjectHeader entity in the domain object model. 
	/// Clipad Project header 
	/// </summary>
	[Serializable]
	[Item("ClipadProjectHeader", true)]
	public class ClipadProjectHeader : ObjectBase<ClipadProjectHeader>
	{
        public ClipadProjectHeader() { }

        /// <summary>
        /// Leaves ClipadId null and both sync times at DateTime.MinValue until a sync fills them
        /// in.
        /// </summary>
        public ClipadProjectHeader(Guid projectId, Guid userId)
        {
            ProjectId = projectId;
            UserId = userId;
        }

        /// <summary>
        /// Copies every mapped field except Name, which this type does not store; the long form's
        /// Id becomes ProjectId here, so the two keys must stay in step.
        /// </summary>
        public void SetProjectHeader(ClipadProjectHeaderLong projectHeaderLong)
        {
            ProjectId = projectHeaderLong.Id;
            UserId = projectHeaderLong.UserId;
            ClipadId = projectHeaderLong.ClipadId;
            LastSync = projectHeaderLong.LastSync;
            LastSyncExternal = projectHeaderLong.LastSyncExternal;
            IsDeleted = projectHeaderLong.IsDeleted;
        }

        /// <summary>
        /// Id of the ClipadProject
        /// </summary>
        [Field("ClipadId")]
		public string ClipadId { get; set; } = default(string);

		/// <summary>
		/// UserId The Id of the user.- clipad service could deal with multipe users so best to have
		/// </summary>
		[Field("UserId")]
		public Guid UserId { get; set; } = default(Guid);

		/// <summary>
		/// ProjectId of the entity.
		/// </summary>
		[Field("ProjectId")]
		public Guid ProjectId { get; set; } = default(Guid);

		/// <summary>
		/// LastSync of the entity.
		/// </summary>
		[Field("LastSync")]
		public DateTime LastSync { get; set; } = default(DateTime);

        /// <summary>
        /// Kept apart from LastSync so the local and external sync times can differ.
        /// </summary>
        [Field("LastSyncExternal")]
        public DateTime LastSyncExternal { get; set; } = default(DateTime);

        /// <summary>
        /// IsDeleted of the entity.
        /// </summary>
        [Field("IsDeleted")]
		public bool IsDeleted { get; set; } = default(bool);
	}
}
