/*
 * Extends EntityBase with a dictionary of extra named values; the property is null until something
 * assigns it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
   [Serializable]
   [DataContract]
   public class EntityWithExtension : EntityBase, IExtensible
   {
      #region Properties

      [DataMember]
      public Dictionary<string, object> Extension { get; set; }

      #endregion
   }
}
