/*
 * Stores a per-user exclusion record under the item name GoogleContactSyncExclusion, shaped like
 * ContactSyncExclusion: an identity Guid primary key, a version counter, a timestamp and a
 * soft-removal flag, each mapped by its Field attribute. It has ObjectSyncExclusion as its base
 * and declares both IObjectBase interfaces.
 */
using System;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Entity
{
	[Serializable]
	[Item("GoogleContactSyncExclusion")]
	public class GoogleContactSyncExclusion : ObjectSyncExclusion, IObjectBase, IObjectBase<Guid>
	{
		#region Properties
		private Guid id;

		[Field("Id", IsPrimary = true, IsIdentity = true)]
		public Guid Id
		{
			get { return id; }
			set { id = value; }
		}

		private Guid userId;

		[Field("UserId")]
		public Guid UserId
		{
			get { return userId; }
			set { userId = value; }
		}

		private int version;

		/// <summary>
		/// Version, Timestamp and IsRemoved are virtual, so derived types can override them.
		/// </summary>
		[Field("Version")]
		public virtual int Version
		{
			get { return version; }
			set { version = value; }
		}

		private DateTime timestamp;

		[Field("Timestamp")]
		public virtual DateTime Timestamp
		{
			get { return timestamp; }
			set { timestamp = value; }
		}

		private bool isRemoved;

		[Field("IsRemoved")]
		public virtual bool IsRemoved
		{
			get { return isRemoved; }
			set { isRemoved = value; }
		}
		#endregion
	}
}
