/*
 * Holds sync metadata for one JalneLix-side item, keyed by a Guid and tied to a Clipad item
 * through ClipadId. Members marked with the Field attribute, including the private
 * LastSyncExternal backing field, map to named fields, and cloning comes from CloneableObject. A
 * header is valid when Id is not Guid.Empty, and its unique keys are the trimmed ClipadId followed
 * by any subclass keys.
 */
using System;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using System.Collections.Generic;
using System.Data.SqlTypes;

namespace PELDEBEX.ServerCluster.Common
{
   [ Serializable ]
   [ Item ]
   public class JalneLixClipadSyncHeader : CloneableObject< JalneLixClipadSyncHeader >, IClipadSyncHeader< Guid >
   {
      [ Field( "LastSyncExternal" ) ]
      private DateTime m_lastSyncExternal;
      public JalneLixClipadSyncHeader()
      {
         // Both sync times start at the SQL datetime minimum; LastSyncExternal is set through its
         // setter, so it passes through TrimMillSeconds too.
         LastSync = SqlDateTime.MinValue.Value;
         LastSyncExternal = SqlDateTime.MinValue.Value;
      }
      public DateTime LastSyncExternal
      {
         get
         {
            return m_lastSyncExternal;
         }
         set
         {
            //Need to lop off millisecond to compare apples and apples from JalneLix and Clipad.
            m_lastSyncExternal = value.TrimMillSeconds();
         }
      }
      public IList< string > GetUniqueKeys()
      {
         var keys = new List< string >();
         if ( !String.IsNullOrEmpty( ClipadId ) )
            keys.Add( ClipadId.Trim() );
         keys.AddRange( GetAdditionalKeys() );
         return keys;
      }
      [ Field( "Id" ) ]
      public Guid Id
      {
         get;
         set;
      }
      [ Field( "IsDeleted" ) ]
      public bool IsDeleted
      {
         get;
         set;
      }
      public bool IsValid
      {
         get
         {
            return Id != Guid.Empty;
         }
      }
      /// <summary>
      /// Unlike LastSyncExternal, LastModified is stored as assigned, with no millisecond trimming,
      /// and maps to the ModifiedOn field.
      /// </summary>
      [ Field( "ModifiedOn" ) ]
      public DateTime LastModified
      {
         get;
         set;
      }
      [ Field( "LastSync" ) ]
      public DateTime LastSync { get; set; }
      [ Field( "ClipadId" ) ]
      public string ClipadId { get; set; }
      protected virtual IList< string > GetAdditionalKeys()
      {
         return new List< string >();
      }
   }
}
