/*
 * Carries a Google-side object, a related item and a display title as overridable properties.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
   //SRC
   [ Serializable ]
   public class GoogleSyncEntity : IGoogleSyncEntity
   {
      public virtual object GoogleItem { get; set; }
      public virtual object Item { get; set; }
      public virtual string DisplayTitle { get; set; }
   }
}
