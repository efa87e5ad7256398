/*
 * Bundles a list of entities, a modification timestamp and a user id into a data-contract message;
 * the constructor sets all three and the marked properties expose them to serialization.
 */
namespace PELDEBEX.ServerCluster.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Values are fixed at construction and exposed read-only.
    /// </summary>
    [DataContract]
    public class RefreshEntityMessage
    {
        private IList<PELDEBEX.ServerCluster.Object.Entity> _entities;
        private DateTime _itemModifiedOn;
        private Guid _userId;

        /// <summary>
        /// Nothing is checked here, so a null entities list is stored as is and Entities later
        /// returns null.
        /// </summary>
        public RefreshEntityMessage(IList<PELDEBEX.ServerCluster.Object.Entity> entities, DateTime itemModifiedOn, Guid userId)
        {
            // Keeps the caller's list by reference, so later edits to that list show through
            // Entities.
            _entities = entities;
            _itemModifiedOn = itemModifiedOn;
            _userId = userId;
        }

        /// <summary>
        /// The data contract serializer does not run the constructor, so a deserialized instance
        /// gets its values through these private setters instead.
        /// </summary>
        [DataMember]
        public IList<PELDEBEX.ServerCluster.Object.Entity> Entities
        {
            get
            {
                return _entities;
            }
            private set
            {
                _entities = value;
            }
        }

        [DataMember]
        public DateTime ItemModifiedOn
        {
            get
            {
                return _itemModifiedOn;
            }
            // Private setters keep callers from changing values after construction while still
            // letting serialization assign them.
            private set
            {
                _itemModifiedOn = value;
            }
        }

        [DataMember]
        public Guid UserId
        {
            get
            {
                return _userId;
            }
            private set
            {
                _userId = value;
            }
        }
    }
}
