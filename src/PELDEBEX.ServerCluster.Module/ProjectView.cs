/*
 * Fixes a view's entity type to EntityType.Project: the Type getter always returns that constant,
 * and the setter discards anything assigned.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

// ReSharper disable once CheckNamespace

namespace PELDEBEX.ServerCluster.Module {
   [Serializable]
   [DataContract]
   public class ProjectView: EntityView {
      public override EntityType Type {
         get {
            return EntityType.Project;
         }
         set {
         }
      }
   }
}
