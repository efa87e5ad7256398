using System;

namespace PELDEBEX.ServerCluster.Common
{
   public class ClipadSyncHeaderPair< THeaderSrc,THeaderDest > : SyncHeaderPair< THeaderSrc, THeaderDest, string, Guid >, ISyncHeaderPair< THeaderSrc, THeaderDest > where THeaderSrc : ClipadSyncHeader where THeaderDest : JalneLixClipadSyncHeader
   {
      /// <summary>
      /// With no source header, the source counts as deleted only if the destination still holds a
      /// ClipadId. A present source counts as deleted only when flagged IsDeleted, and a
      /// destination changed since its last sync wins over that deletion. HeaderDest must not be
      /// null when HeaderSrc is null.
      /// </summary>
      public bool IsSrcDeleted()
      {
         if ( HeaderSrc == null ) //Not found
            return !String.IsNullOrEmpty( HeaderDest.ClipadId ); //Src was erased
         else if ( HeaderDest != null && IsDestUpdated() ) //Src updated since deletes it at Dest.
            return false;
         return HeaderSrc.IsDeleted;
      }
      /// <summary>
      /// True only when the destination is flagged deleted and the source has not been modified
      /// since its last sync; a newer source edit keeps the record alive.
      /// </summary>
      public bool IsDestDeleted()
      {
         if ( HeaderDest == null ) //Impossible since we use Flo hdrs to query src source.
            return false;
         else if ( !HeaderDest.IsDeleted )
            return false;
         else if ( HeaderSrc != null && IsSrcUpdated() ) //Dest deleted but it wasn't propagated back.
            return false;
         return true;
      }
      /// <summary>
      /// Throws if HeaderSrc is null; callers must check for a missing source first.
      /// </summary>
      public bool IsSrcUpdated()
      {
         return HeaderSrc.LastModified > HeaderSrc.LastSync;
      }
      public bool IsDestUpdated()
      {
         return HeaderDest.LastModified > HeaderDest.LastSync;
      }
      /// <summary>
      /// Returns 1 when the source is newer, -1 when the destination is newer, 0 on the same
      /// second; both headers must be present.
      /// </summary>
      public int CompareSrcToDest()
      {
         if ( HeaderSrc.LastModified > HeaderDest.LastModified )
            return 1;
         else if ( HeaderSrc.LastModified < HeaderDest.LastModified )
            return -1;
         return 0;
      }
      /// <summary>
      /// Pairs are equal when both sides are equal or both null; a null side only matches a null
      /// side.
      /// </summary>
      public override bool Equals( object obj )
      {
         if ( obj == null )
            return false;
         else if ( obj == this )
            return true;
         else if ( obj.GetType() != typeof(ClipadSyncHeaderPair<THeaderSrc,THeaderDest>) )
            return false;
         var o = (ClipadSyncHeaderPair<THeaderSrc,THeaderDest>) obj;
         if ( HeaderSrc == null && o.HeaderSrc != null )
            return false;
         if ( HeaderSrc != null && o.HeaderSrc == null )
            return false;
         if ( HeaderSrc != null && o.HeaderSrc != null && !HeaderSrc.Equals( o.HeaderSrc ) )
            return false;
         if ( HeaderDest == null && o.HeaderDest != null )
            return false;
         if ( HeaderDest != null && o.HeaderDest == null )
            return false;
         if ( HeaderDest != null && o.HeaderDest != null && !HeaderDest.Equals( o.HeaderDest ) )
            return false;
         return true;
      }
      public override int GetHashCode()
      {
         // A missing side hashes as -1 so pairs with one null header still produce a stable,
         // comparable hash.
         return String.Format( SyncItemEqualityComparer.DefaultHashCodeFormat,
                           HeaderSrc == null ? -1 : HeaderSrc.GetHashCode(),
                           HeaderDest == null ? -1 : HeaderDest.GetHashCode() ).GetHashCode();
      }
   }
}
