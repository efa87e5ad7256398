using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using System.Collections.Generic;
using System.Data.SqlTypes;

namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// Header for the Google side of a pair. Id and GoogleId share one field, so setting either
	/// changes both.
	/// </summary>
	public class GoogleSyncHeader : IGoogleSyncHeader<string>
	{
		private string m_googleId;

		private bool m_isDeleted;

		private DateTime m_lastModified;

		private DateTime m_lastSync;

		private string m_googleCalendarId;

		/// <summary>
		/// Constructor that initializes the values to the minimum possible date/time.
		/// </summary>
		public GoogleSyncHeader()
		{
			// SqlDateTime.MinValue is 1753-01-01, the earliest date SQL Server datetime accepts,
			// so LastSync can be stored without overflow and any real modification time is later
			// than it.
			SqlDateTime min = SqlDateTime.MinValue;
			LastSync = min.Value;
		}

		/// <summary>
		/// The unique identifier for the object to synchronise.
		/// </summary>
		public string Id
		{
			get { return m_googleId; }
			set { m_googleId = value; }
		}

		/// <summary>
		/// Flag that indicates whether or not the item has been removed.
		/// </summary>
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
			// A null, empty or whitespace-free check only: an id of spaces still counts as valid
			// here.
			get { return (!String.IsNullOrEmpty(Id)); }
		}

		/// <summary>
		/// Returns a list of unique keys (discriminators) associated with the sycnheader.
		/// This is important so that new entitiies that are discovered on the external system do not already exist in the local db, even though it might have a different id.
		/// Note: CLD-232 - Google has keys that need to be matched to new entities so that duplicates are not created and de-linked with external system
		/// </summary>
		/// <returns>Returns a list of the unique keys.</returns>
		public IList<string> GetUniqueKeys()
		{
			// Returns an empty list, never null, when there is no GoogleId and no subclass keys.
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
		/// Child classes can override this method to provide this function without having to concern themselves with duplication.
		/// </summary>
		/// <returns>A list of additional unique keys for the given implementation.</returns>
		protected virtual IList<string> GetAdditionalKeys()
		{
			return new List<string>();
		}

		/// <summary>
		/// The datetime that the object was last modified.
		/// </summary>
		public DateTime LastModified
		{
			get { return m_lastModified; }
			set
			{
				// Just cut off any milliseconds, we don't have the resolution for it anyway
				m_lastModified = value.TrimMillSeconds();
			}
		}

		/// <summary>
		/// The datetime that the item was last synchronised
		/// </summary>
		public DateTime LastSync
		{
			get { return m_lastSync; }
			set { m_lastSync = value; }
		}

		/// <summary>
		/// The unique identifier linking the object to Google.
		/// </summary>
		public string GoogleId
		{
			// Same backing field as Id; this makes GoogleId part of the generic Id that callers
			// match on.
			get { return Id; }
			set { Id = value; }
		}

		/// <summary>
		/// The Id for the calendar event
		/// </summary>
		public string GoogleCalendarId
		{
			get { return m_googleCalendarId; }
			set { m_googleCalendarId = value; }
		}
	}

	/// <summary>
	/// Pairs a Google header with a local header. Methods that read HeaderSrc or HeaderDest without
	/// a null check need both to be set.
	/// </summary>
	public class GoogleSyncHeaderPair<THeaderSrc, THeaderDest> : SyncHeaderPair<THeaderSrc, THeaderDest, string, Guid>, ISyncHeaderPair<THeaderSrc, THeaderDest> where THeaderSrc : GoogleSyncHeader where THeaderDest : JalneLixGoogleSyncHeader
	{
		/// <summary>
		/// Determines if one of the two headers has been deleted.
		/// </summary>
		/// <returns>Returns true if the source header is null, implying the destination has been removed (only if it has a corresponding id which is set)</returns>
		public bool IsSrcDeleted()
		{
			// If the source header is null and if there is a destination header with a valid id, then we should mark the destination for deletion
			if (HeaderSrc == null)
				return !String.IsNullOrEmpty(HeaderDest.GoogleId);
			else if (HeaderDest != null && IsDestUpdated()) // Otherwise if there is a destination header, and it has been modified then we must add it to the correspnding source record
				return false;
			// Reached when the source exists and the destination is missing or unchanged since its
			// last sync; the source counts as deleted only if it is flagged as removed.
			return HeaderSrc.IsDeleted;
		}

		/// <summary>
		/// Determines if the header has been deleted.
		/// </summary>
		/// <returns>True if the removed flag is checked, otherwise false.</returns>
		public bool IsDestDeleted()
		{
			// A missing local header cannot carry a deletion flag.
			if (HeaderDest == null)
				return false;

			if (!HeaderDest.IsDeleted)
				return false;

			// A remote change made after the last sync wins over the local deletion flag.
			if (HeaderSrc != null && IsSrcUpdated())
				return false;

			return true;
		}

		/// <summary>
		/// Determines if the source header was updated since the last sync.
		/// </summary>
		public bool IsSrcUpdated()
		{
			// Strictly greater: equal times, including both at the minimum date, count as not
			// updated.
			return HeaderSrc.LastModified > HeaderSrc.LastSync;
		}

		/// <summary>
		/// Determines if the destination header was updated since the last sync.
		/// </summary>
		public bool IsDestUpdated()
		{
			return HeaderDest.LastModified > HeaderDest.LastSync;
		}

		/// <summary>
		/// Compares the two headers and indicates if one has been modified more recently than the other
		/// </summary>
		public int CompareSrcToDest()
		{
			// Newer object first
			if (HeaderSrc.LastModified > HeaderDest.LastModified)
				return 1;
			else if (HeaderSrc.LastModified < HeaderDest.LastModified)
				return -1;
			else
				return 0;
		}

		/// <summary>
		/// Compares this syncheader with another to see if they are the same.
		/// </summary>
		/// <param name="obj">The other sync header</param>
		/// <returns>True if they are the same</returns>
		public override bool Equals(object obj)
		{
			// If this is null then they're different
			if (obj == null)
				return false;
			// If the object is referring to itself then obviously the same
			else if (obj == this)
				return true;
			// If it is a differnet type then not the same
			else if (obj.GetType() != typeof(GoogleSyncHeaderPair<THeaderSrc, THeaderDest>))
				return false;
			else
			{
				GoogleSyncHeaderPair<THeaderSrc, THeaderDest> entity = (GoogleSyncHeaderPair<THeaderSrc, THeaderDest>)obj;

				// If one is null but other is not, then not the same
				if (HeaderSrc == null && entity.HeaderSrc != null)
					return false;
				else if (HeaderSrc != null && entity.HeaderSrc == null)
					return false;
				// If they are not the same in other properties then not the same
				else if (HeaderSrc != null && entity.HeaderSrc != null && !HeaderSrc.Equals(entity.HeaderSrc))
					return false;
				// If one is null but other is not, then not the same
				if (HeaderDest == null && entity.HeaderDest != null)
					return false;
				else if (HeaderDest != null && entity.HeaderDest == null)
					return false;
				// If they are not the same in other properties then not the same
				else if (HeaderDest != null && entity.HeaderDest != null && !HeaderDest.Equals(entity.HeaderDest))
					return false;

				return true;
			}
		}

		/// <summary>
		/// Null sides hash as -1. Relies on the headers' own hash codes, consistent with Equals
		/// using their Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return String.Format("{0}-{1}", HeaderSrc == null ? -1 : HeaderSrc.GetHashCode(), HeaderDest == null ? -1 : HeaderDest.GetHashCode()).GetHashCode();
		}
	}
}
