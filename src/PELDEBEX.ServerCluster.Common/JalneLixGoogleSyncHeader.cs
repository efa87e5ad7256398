using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using System.Collections.Generic;
using System.Data.SqlTypes;

namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// Local database header; fields marked with Field attributes map to columns of the same names.
	/// </summary>
	[Serializable]
	[Item]
	public class JalneLixGoogleSyncHeader : CloneableObject<JalneLixGoogleSyncHeader>, IGoogleSyncHeader<Guid>
	{
		private Guid m_id;

		private bool m_isDeleted;

		private DateTime m_lastModified;

		private DateTime m_lastSync;

		private string m_googleId;

		[Field("LastSyncExternal")]
		private DateTime m_lastSyncExternal;

		/// <summary>
		/// Constructor that initializes the values to the minimum possible date/time.
		/// </summary>
		public JalneLixGoogleSyncHeader()
		{
			// SqlDateTime.MinValue keeps both sync times inside the SQL Server datetime range
			// before they are first set.
			SqlDateTime min = SqlDateTime.MinValue;
			LastSync = min.Value;
			// Goes through the setter, which trims milliseconds; the minimum date has none so the
			// value is unchanged.
			LastSyncExternal = min.Value;
		}

		/// <summary>
		/// The last sync time of the header in the external system
		/// </summary>
		public DateTime LastSyncExternal
		{
			get { return m_lastSyncExternal; }
			set
			{
				// Just cut off any milliseconds, we don't have the resolution for it anyway
				m_lastSyncExternal = value.TrimMillSeconds();
			}
		}

		/// <summary>
		/// Returns a list of unique keys (discriminators) associated with the sycnheader.
		/// This is important so that new entitiies that are discovered on the external system do not already exist in the local db, even though it might have a different id.
		/// Note: CLD-232 - Google has keys that need to be matched to new entities so that duplicates are not created and de-linked with external system
		/// </summary>
		/// <returns>Returns a list of the unique keys.</returns>
		public IList<string> GetUniqueKeys()
		{
			List<string> keys = new List<string>();

			// Google id is important when linking to calendar events!
			if (!String.IsNullOrEmpty(GoogleId))
				keys.Add(GoogleId.Trim());

			// Retrieve and add any subclass implemented additional keys
			keys.AddRange(GetAdditionalKeys());

			// Return all the discovered unique keys to the caller
			return keys;
		}

		/// <summary>
		/// The unique identifier for the object to synchronise.
		/// </summary>
		[Field("Id")]
		public Guid Id
		{
			get { return m_id; }
			set { m_id = value; }
		}

		/// <summary>
		/// Flag that indicates whether or not the item has been removed.
		/// </summary>
		[Field("IsDeleted")]
		public bool IsDeleted
		{
			get { return m_isDeleted; }
			set { m_isDeleted = value; }
		}

		/// <summary>
		/// Read-only property that indicates if the header is valid
		/// </summary>
		public bool IsValid
		{
			// Guid.Empty marks a header that was never given an id.
			get { return (Id != Guid.Empty); }
		}

		/// <summary>
		/// The datetime that the object was last modified.
		/// </summary>
		[Field("ModifiedOn")]
		public DateTime LastModified
		{
			get { return m_lastModified; }
			// Unlike the Google header, milliseconds are kept here, so comparing with a trimmed
			// Google time can differ by under one second.
			set { m_lastModified = value; }
		}

		/// <summary>
		/// The datetime that the item was last synchronised
		/// </summary>
		[Field("LastSync")]
		public DateTime LastSync
		{
			get { return m_lastSync; }
			set { m_lastSync = value; }
		}

		/// <summary>
		/// The unique identifier linking the object to Google.
		/// </summary>
		[Field("GoogleId")]
		public string GoogleId
		{
			get { return m_googleId; }
			set { m_googleId = value; }
		}

		/// <summary>
		/// Child classes can override this method to provide this function without having to concern themselves with duplication.
		/// </summary>
		/// <returns>A list of additional unique keys for the given implementation.</returns>
		protected virtual IList<string> GetAdditionalKeys()
		{
			return new List<string>();
		}
	}

	/// <summary>
	/// Plain holder for the two headers; either may be null.
	/// </summary>
	[Serializable]
	public class SyncHeaderPair<THeaderSrc, THeaderDest, TIdSrc, TIdDest> where THeaderSrc : ISyncHeader<TIdSrc> where THeaderDest : ISyncHeader<TIdDest>
	{
		private THeaderSrc m_src;

		private THeaderDest m_dst;

		public THeaderSrc HeaderSrc
		{
			get { return m_src; }
			set { m_src = value; }
		}

		public THeaderDest HeaderDest
		{
			get { return m_dst; }
			set { m_dst = value; }
		}
	}

	/// <summary>
	/// This is used to exclude synchronisation of specific entities
	/// </summary>
	[Item]
	[BinaryClass]
	[Serializable]
	public class ObjectSyncExclusion : ISyncExclusion<Guid>, ICustomBinarySerializable
	{
		[Field("EntityId")]
		public Guid EntityId { get; set; }

		[Field("ExcludeAdd")]
		public bool ExcludeAdd { get; set; }

		[Field("ExcludeUpdate")]
		public bool ExcludeUpdate { get; set; }

		[Field("ExcludeDelete")]
		public bool ExcludeDelete { get; set; }

		/// <summary>
		/// Determines if two entities are the same
		/// </summary>
		/// <param name="obj">The other entity</param>
		/// <returns>True if they are the same, otherwise false</returns>
		public override bool Equals(object obj)
		{
			// If this is null then they're different
			if (obj == null)
				return false;
			// If the object is referring to itself then obviously the same
			else if (obj == this)
				return true;
			// If it is a differnet type then not the same
			else if (obj.GetType() != typeof(ObjectSyncExclusion))
				return false;
			else
			{
				// Only EntityId decides equality; the three exclude flags are ignored, so a set
				// holds at most one exclusion per entity.
				ObjectSyncExclusion entity = (ObjectSyncExclusion)obj;

				// An object sync header pair is uniquely identified by its id alone
				return EntityId == entity.EntityId;
			}
		}

		/// <summary>
		/// Gets the hashcode for this object
		/// </summary>
		/// <returns>The hashcode</returns>
		public override int GetHashCode()
		{
			// Matches Equals by hashing EntityId alone.
			return EntityId.GetHashCode();
		}

		public void WriteDataTo(CustomBinaryWriter writer)
		{
			// Write order must match the read order in SetDataFrom: id as text, then add, update
			// and delete flags.
			writer.Write(EntityId.ToString());
			writer.Write(ExcludeAdd);
			writer.Write(ExcludeUpdate);
			writer.Write(ExcludeDelete);
		}

		public void SetDataFrom(CustomBinaryReader reader)
		{
			// Guid.Parse throws on text that is not a valid Guid, so the reader must be positioned
			// at data written by WriteDataTo.
			EntityId = Guid.Parse(reader.ReadString());
			ExcludeAdd = reader.ReadBoolean();
			ExcludeUpdate = reader.ReadBoolean();
			ExcludeDelete = reader.ReadBoolean();
		}
	}

	[Item]
	[BinaryClass]
	[Serializable]
	public class ObjectSyncHeader : ObjectBase<ObjectSyncHeader>, IEquatable<ObjectSyncHeader>, ISyncHeader<Guid>, ICustomBinarySerializable
	{
		/// <summary>
		/// Maps the base removal flag onto the sync deletion flag.
		/// </summary>
		public bool IsDeleted
		{
			get
			{
				return IsRemoved;
			}
		}

		public bool IsValid
		{
			get
			{
				return Id != Guid.Empty;
			}
		}

		public IList<string> GetUniqueKeys()
		{
			// The Guid in its default hyphenated text form is the only unique key.
			return new List<string>() { Id.ToString() };
		}

		public bool Equals(ObjectSyncHeader other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public void WriteDataTo(CustomBinaryWriter writer)
		{
			// Field order is id, version, timestamp ticks, removed flag; SetDataFrom reads the
			// same order.
			writer.Write(Id.ToString());
			writer.Write(Version);
			writer.Write(Timestamp.Ticks);
			writer.Write(IsRemoved);
		}

		public void SetDataFrom(CustomBinaryReader reader)
		{
			Id = Guid.Parse(reader.ReadString());
			Version = reader.ReadInt32();
			// Rebuilt from raw ticks only, so the DateTime Kind is Unspecified after reading.
			Timestamp = new DateTime(reader.ReadInt64());
			IsRemoved = reader.ReadBoolean();
		}
	}
}
