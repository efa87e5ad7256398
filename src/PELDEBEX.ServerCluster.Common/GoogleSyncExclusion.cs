/*
 * Marks one entity id as excluded from sync adds, updates or deletes, and writes and reads those
 * four values with the custom binary writer and reader. Equals and GetHashCode depend only on
 * EntityId, so exclusions for the same id with different flags count as duplicates.
 */
using System;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Common
{
   [ Serializable ]
   [ Item ]
   public class GoogleSyncExclusion : ISyncExclusion< string >
   {
      //Substance
      [ Field( "EntityId" ) ]
      public string EntityId { get; set; }
      [ Field( "ExcludeAdd" ) ]
      public bool ExcludeAdd { get; set; }
      [ Field( "ExcludeUpdate" ) ]
      public bool ExcludeUpdate { get; set; }
      [ Field( "ExcludeDelete" ) ]
      public bool ExcludeDelete { get; set; }
      public override bool Equals( object obj )
      {
         if ( obj == null )
            return false;
         else if ( obj == this )
            return true;
         else if ( obj.GetType() != typeof(GoogleSyncExclusion) )
            return false;
         var o = (GoogleSyncExclusion) obj;
         // The flags play no part in equality, so lookups by id find an exclusion whatever its
         // flags.
         return EntityId == o.EntityId;

      }
      public override int GetHashCode()
      {
         return EntityId.GetHashCode();
      }
      public void WriteDataTo( CustomBinaryWriter writer )
      {
         writer.Write( EntityId );
         writer.Write( ExcludeAdd );
         writer.Write( ExcludeUpdate );
         writer.Write( ExcludeDelete );
      }
      public void SetDataFrom( CustomBinaryReader reader )
      {
         // The order must mirror WriteDataTo: the id string first, then the three flags as add,
         // update, delete.
         EntityId = reader.ReadString();
         ExcludeAdd = reader.ReadBoolean();
         ExcludeUpdate = reader.ReadBoolean();
         ExcludeDelete = reader.ReadBoolean();
      }
   }
}
