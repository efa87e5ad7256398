/*
 * Carries one bulk e-mail delivery as a data contract for the search index: the e-mail with its
 * label and own entity pair, the recipient entity, three delivery flags and a time. Only members
 * marked DataMember travel in data-contract serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Email
{
    /// <summary>
    /// A bulk e-mail sent to one entity, as the search index reads it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BulkEmailSentIndex : Index
    {
        [DataMember]
        public Guid EmailId { get; set; }

        [DataMember]
        public string BulkEmailLabel { get; set; }

        /// <summary>
        /// The bulk e-mail's own entity is kept as a type and id pair, separate from the recipient
        /// pair below.
        /// </summary>
        [DataMember]
        public EntityType BulkEmailEntityType { get; set; }

        [DataMember]
        public Guid BulkEmailEntityId { get; set; }

        [DataMember]
        public EntityType EntityType { get; set; }

        [DataMember]
        public Guid EntityId { get; set; }

        [DataMember]
        public bool IsSendOut { get; set; }

        [DataMember]
        public bool IsRead { get; set; }

        [DataMember]
        public bool IsReply { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }
    }
}
