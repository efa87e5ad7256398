/*
 * Defines two serializable exception types for the entity layer. EntityServiceException derives
 * from ServiceException, and PrivilegeNotFoundException derives from it, so a handler that catches
 * EntityServiceException also catches the privilege case. Each constructor hands its arguments to
 * the base constructor unchanged.
 */
#region Using Directive

using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

#endregion

namespace PELDEBEX.ServerCluster.Entity
{
   /// <summary>
   /// Base class for entity exception
   /// </summary>
   [Serializable]
   public class EntityServiceException : ServiceException
   {
      #region Constructors

      public EntityServiceException() { }

      public EntityServiceException(String message) : base(message) { }

      public EntityServiceException(String message, Exception inner) : base(message, inner) { }

      /// <summary>
      /// Deserialization uses this constructor to rebuild the exception from SerializationInfo; it
      /// adds no state beyond the base class.
      /// </summary>
      protected EntityServiceException(SerializationInfo info, StreamingContext context) : base(info, context) { }

      #endregion
   }

   /// <summary>
   /// Represents privilege not found exception.
   /// </summary>
   /// <seealso cref="EntityServiceException" />
   [Serializable]
   public class PrivilegeNotFoundException : EntityServiceException
   {
      #region Constructors

      public PrivilegeNotFoundException() { }

      public PrivilegeNotFoundException(String message) : base(message) { }

      public PrivilegeNotFoundException(String message, Exception inner) : base(message, inner) { }

      /// <summary>
      /// Forwards to the parent's serialization constructor, so deserialization restores only the
      /// base exception data.
      /// </summary>
      protected PrivilegeNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }

      #endregion
   }
}
