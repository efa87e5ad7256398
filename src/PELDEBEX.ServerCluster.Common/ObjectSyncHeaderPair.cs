using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// Pairs the source and destination sync headers of one object so callers can decide which side
	/// changed or was deleted.
	/// </summary>
	[Serializable]
	public class ObjectSyncHeaderPair : SyncHeaderPair<ObjectSyncHeader, ObjectSyncHeader, Guid, Guid>, ISyncHeaderPair<ObjectSyncHeader, ObjectSyncHeader>
	{
		#region Methods

		/// <summary>
		/// Determines if the source object was deleted.
		/// </summary>
		/// <returns>True if <see cref="HeaderSrc"/> is deleted and <see cref="HeaderDest"/> has not been updated;
		/// otherwise False.</returns>
		public bool IsSrcDeleted()
		{
			if (HeaderSrc == null)
				return false;

			if (!HeaderSrc.IsDeleted)
				return false;

			// A deletion only wins when the other side has not been updated since; a newer
			// destination means the object was changed after the source deleted it.
			if (HeaderDest != null && IsDestUpdated())
				return false;

			return true;
		}

		/// <summary>
		/// Determines if the destination object was deleted.
		/// </summary>
		/// <returns>True if <see cref="HeaderDest"/> is deleted and <see cref="HeaderSrc"/> has not been updated;
		/// otherwise False.</returns>
		public bool IsDestDeleted()
		{
			if (HeaderDest == null)
				return false;

			if (!HeaderDest.IsDeleted)
				return false;

			// Mirrors IsSrcDeleted: a newer source outranks the destination's deletion.
			if (HeaderSrc != null && IsSrcUpdated())
				return false;

			return true;
		}

		/// <summary>
		/// Determines if the source object was updated.
		/// </summary>
		/// <returns>True if <see cref="HeaderSrc"/> is newer than <see cref="HeaderDest"/>; otherwise False.</returns>
		public bool IsSrcUpdated()
		{
			return (CompareSrcToDest() == 1);
		}

		/// <summary>
		/// Determines if the destination object was updated.
		/// </summary>
		/// <returns>True if <see cref="HeaderDest"/> is newer than <see cref="HeaderSrc"/>; otherwise False.</returns>
		public bool IsDestUpdated()
		{
			return (CompareSrcToDest() == -1);
		}

		/// <summary>
		/// Returns an <see cref="Int32"/> value specifying if <see cref="HeaderSrc"/> is newer than <see cref="HeaderDest"/>
		/// or vice versa.
		/// </summary>
		/// <returns>1 if <see cref="HeaderSrc"/> is newer than <see cref="HeaderDest"/>, -1 if <see cref="HeaderDest"/> is
		/// newer than <see cref="HeaderSrc"/>, or 0 if both headers are the same version.</returns>
		public int CompareSrcToDest()
		{
			// if only the source header exists, the source is treated as newer
			if (HeaderSrc != null && HeaderDest == null)
				return 1;
			// if only the destination header exists, the destination is treated as newer
			if (HeaderDest != null && HeaderSrc == null)
				return -1;
			// return 0 if both are null
			if (HeaderSrc == null && HeaderDest == null)
				return 0;

			// Version decides first; the timestamp is only consulted when versions tie, so a newer
			// timestamp on an older version still loses.
			if (HeaderSrc.Version > HeaderDest.Version)
				return 1;

			if (HeaderDest.Version > HeaderSrc.Version)
				return -1;

			// Equal versions with equal timestamps fall through to 0, meaning neither side counts
			// as updated.
			if (HeaderSrc.Timestamp > HeaderDest.Timestamp)
				return 1;

			if (HeaderDest.Timestamp > HeaderSrc.Timestamp)
				return -1;

			return 0;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (obj == (object)this)
				return true;

			// An exact type check, so a subclass instance is never equal to a base pair even with
			// the same headers.
			if (obj.GetType() != typeof(ObjectSyncHeaderPair))
				return false;

			ObjectSyncHeaderPair o = (ObjectSyncHeaderPair)obj;

			// Two null headers count as equal; a null on only one side makes the pairs unequal.
			if (HeaderSrc == null && o.HeaderSrc != null)
				return false;

			if (HeaderSrc != null && o.HeaderSrc == null)
				return false;

			if (HeaderSrc != null && o.HeaderSrc != null && !HeaderSrc.Equals(o.HeaderSrc))
				return false;

			if (HeaderDest == null && o.HeaderDest != null)
				return false;

			if (HeaderDest != null && o.HeaderDest == null)
				return false;

			if (HeaderDest != null && o.HeaderDest != null && !HeaderDest.Equals(o.HeaderDest))
				return false;

			return true;
		}

		public override int GetHashCode()
		{
			// Uses -1 for a missing header. Concatenation can collide, e.g. hashes 12 and 3 give
			// the same string as 1 and 23, which only costs hash spread, not correctness.
			string hashVal =
				String.Format("{0}{1}", HeaderSrc == null ? -1 : HeaderSrc.GetHashCode(),
				              HeaderDest == null ? -1 : HeaderDest.GetHashCode());

			return hashVal.GetHashCode();
		}

		#endregion

	}
}
