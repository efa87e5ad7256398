using System;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
	/// <summary>
	/// ClipadProjectSyncExclusion of the entity 
	/// </summary>
	[Serializable()]
	[Item("ClipadProjectSyncExclusion", true)]
    public class ClipadProjectSyncExclusion : ObjectSyncExclusion, IObjectBase, IObjectBase<System.Guid>
	{
		/// <summary>
		/// Id of the entity, this value should be unique in the entire surferbase. This is the primary key.
		/// </summary>
		[Field("Id", IsPrimary = true, IsIdentity = true)]
        public new System.Guid Id { get; set; } = default(System.Guid);

		/// <summary>
		/// UserId of the entity.
		/// </summary>
		[Field("UserId")]
        public new System.Guid UserId { get; set; } = default(System.Guid);

		/// <summary>
		/// Version of the entity.
		/// </summary>
		[Field("Version")]
        public virtual new int Version { get; set; } = default(int);

		/// <summary>
		/// Timestamp of the entity.
		/// </summary>
		[Field("Timestamp")]
        public virtual new System.DateTime Timestamp { get; set; } = default(System.DateTime);

		/// <summary>
		/// IsRemoved of the entity.
		/// </summary>
		[Field("IsRemoved")]
        public virtual new bool IsRemoved { get; set; } = default(bool);
    }
}
