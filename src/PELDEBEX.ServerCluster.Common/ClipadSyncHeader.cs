/*
 * Holds sync metadata for one Clipad-side item, keyed by a string Id that ClipadId only aliases. A
 * header is valid when Id is neither null nor empty, and its unique keys are the trimmed ClipadId
 * followed by any keys a subclass adds.
 */
using System;
using System.Data.SqlTypes;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Common
{
   public class ClipadSyncHeader : IClipadSyncHeader< string >
   {
      private DateTime m_lastModified;
      public ClipadSyncHeader()
      {
         // A new header's LastSync sits at the SQL datetime minimum, so any LastModified after it
         // counts as changed since sync.
         LastSync = SqlDateTime.MinValue.Value;
      }
      public string Id { get; set; }
      public bool IsDeleted { get; set; }
      public bool IsValid
      {
         get
         {
            return !String.IsNullOrEmpty( Id );
         }
      }
      public IList< string > GetUniqueKeys()
      {
         var keys = new List< string >();
         // A null or empty ClipadId adds no key, leaving only the additional keys, possibly none.
         if ( !String.IsNullOrEmpty( ClipadId ) )
            keys.Add( ClipadId.Trim() );
         keys.AddRange( GetAdditionalKeys() );
         return keys;
      }
      protected virtual IList< string > GetAdditionalKeys()
      {
         return new List< string >();
      }
      /// <summary>
      /// The getter returns the value after TrimMillSeconds, which may differ from the value
      /// assigned.
      /// </summary>
      public DateTime LastModified
      {
         get
         {
            return m_lastModified;
         }
         set
         {
            //Need to lop off millisecond to compare apples  n apples from JalneLix and Google.
            m_lastModified = value.TrimMillSeconds();
         }
      }
      public DateTime LastSync { get; set; }
      public string ClipadId
      {
         get
         {
            return Id;
         }
         set
         {
            Id = value;
         }
      }
      public string ClipadCalendarId { get; set; }
   }
}
