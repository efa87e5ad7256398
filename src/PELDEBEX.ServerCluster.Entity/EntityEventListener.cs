/*
 * Stamps audit fields on objects as NHibernate inserts or updates them, once the base
 * ObjectEventListener has run. PreInsert and PreUpdate both call IsPreInsertHandled, which reads
 * the caller from context headers and writes ModifiedBy/On, CreatedBy/On and OwnerId. It also
 * flags index rows on update, copies Timestamp and Version into an Extension dictionary, and
 * applies the same audit rules to map-mode dictionaries. Every value goes onto the object and into
 * the event's state array, and the listener itself never vetoes a write.
 */
using System.Linq;
using NHibernate.Event;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Entity
{
    public class EntityEventListener : ObjectEventListener
    {
        /// <summary>
        /// The clock given here goes to the base; every ModifiedOn and CreatedOn stamp below reads
        /// m_dateTime.UtcNowTrimed.
        /// </summary>
        internal EntityEventListener(IDateTime dateTime)
            : base(dateTime)
        {
        }

        public EntityEventListener(EventListenerType listenerType)
            : base(listenerType)
        {
        }

        /// <summary>
        /// In NHibernate, returning true vetoes the insert, and || short-circuits, so a base veto
        /// skips all stamping. An IObjectBase whose Timestamp already differs from
        /// default(DateTime) is inserted without stamping and keeps the values it carries.
        /// </summary>
        protected override bool PreInsert(PreInsertEvent @event)
        {
            var entityBase = @event.Entity as IObjectBase;
            var isProxy = entityBase != null && entityBase.Timestamp != default(System.DateTime);

            return base.PreInsert(@event) || !isProxy && IsPreInsertHandled(AccessOperation.Insert, @event.Entity, @event.Persister, @event.State);
        }

        /// <summary>
        /// Unlike inserts, updates are stamped whatever Timestamp holds.
        /// </summary>
        protected override bool PreUpdate(PreUpdateEvent @event)
        {
            return base.PreUpdate(@event) || IsPreInsertHandled(AccessOperation.Update, @event.Entity, @event.Persister, @event.State);
        }

        /// <summary>
        /// Always returns false, so it never vetoes and its work is all side effects. Each value is
        /// set on the object and also passed to SetState with the state array, because NHibernate
        /// builds the SQL from that array, not from the entity.
        /// </summary>
        private bool IsPreInsertHandled(AccessOperation operation, object item, NHibernate.Persister.Entity.IEntityPersister persister, object[] state)
        {
            var entityBase = item as IEntityBase;
            // When the ForceMode header is true, both audit blocks are skipped, but the
            // IndexStatus and Extension steps below still run.
            var isForceMode = ContextHeader.GetHeader<bool>(Constants.ContextHeaders.ForceMode);

            if (entityBase != null && !isForceMode)
            {
                var modifyBy = ContextHeader.GetHeader<System.Guid>(Constants.ContextHeaders.ModifyBy);
                // A write outside a signed-in user's call is PELDEBEX's own (a monitor, a sync): it keeps the owners it sets.
                var modifiedByPeldebex = ContextHeader.GetHeader<bool>(Constants.ContextHeaders.ModifyByPELDEBEX) || modifyBy == System.Guid.Empty;
                // One time is read per call, so on an insert ModifiedOn and CreatedOn come out
                // equal.
                var modifyOn = m_dateTime.UtcNowTrimed;

                if (!modifiedByPeldebex)
                {
                    entityBase.ModifiedBy = modifyBy;

                    SetState(persister, state, Constants.PropertyNames.ModifiedBy, modifyBy);
                }

                // ModifiedOn is stamped even for PELDEBEX's own writes; only the By fields and
                // OwnerId are left alone.
                entityBase.ModifiedOn = modifyOn;
                SetState(persister, state, Constants.PropertyNames.ModifiedOn, modifyOn);

                if (!modifiedByPeldebex)
                {
                    if (operation == AccessOperation.Insert)
                    {
                        entityBase.CreatedBy = modifyBy;

                        SetState(persister, state, Constants.PropertyNames.CreatedBy, modifyBy);
                    }
                    else
                    {
                        // On update, the entity's own CreatedBy is put back into state, so the row
                        // keeps that value.
                        SetState(persister, state, Constants.PropertyNames.CreatedBy, entityBase.CreatedBy);
                    }
                }

                // CreatedOn is stamped on every insert, PELDEBEX writes included; on update the
                // existing value is written back.
                if (operation == AccessOperation.Insert)
                {
                    entityBase.CreatedOn = modifyOn;

                    SetState(persister, state, Constants.PropertyNames.CreatedOn, modifyOn);
                }
                else
                {
                    SetState(persister, state, Constants.PropertyNames.CreatedOn, entityBase.CreatedOn);
                }

                if (!modifiedByPeldebex)
                {
                    if (operation == AccessOperation.Insert)
                    {
                        entityBase.OwnerId = modifyBy;

                        SetState(persister, state, Constants.PropertyNames.OwnerId, modifyBy);
                    }
                    else
                    {
                        SetState(persister, state, Constants.PropertyNames.OwnerId, entityBase.OwnerId);
                    }
                }
            }

            var indexBase = item as IIndex;
            if (indexBase != null)
            {
                // Only updates flag the index; an insert keeps whatever IndexStatus it already
                // has.
                if (operation == AccessOperation.Update)
                {
                    indexBase.IndexStatus = IndexStatus.Update;
                    SetState(persister, state, Constants.PropertyNames.IndexStatus, indexBase.IndexStatus);
                }
            }

            var entity = item as IObjectBase;
            var extension = item as IExtensible;
            // Timestamp and Version are copied into Extension and stored with it. On update,
            // Version is stored one higher: an entity at Version 3 stores 4. An insert stores
            // Version unchanged.
            if (entityBase != null && entity != null && extension != null  && extension.Extension != null)
            {
                extension.Extension[Constants.PropertyNames.Timestamp] = entity.Timestamp;

                if (operation == AccessOperation.Update)
                {
                    extension.Extension[Constants.PropertyNames.Version] = entity.Version + 1;
                }
                else
                {
                    extension.Extension[Constants.PropertyNames.Version] = entity.Version;
                }

                SetState(persister, state, Constants.PropertyNames.Extension, extension.Extension);
            }

            // Map-mode entities arrive as IDictionary<string, object>, and the same audit rules
            // are applied through the dictionary's keys.
            var updatedExtension = item as System.Collections.Generic.IDictionary<string, object>;
            
            if (updatedExtension != null && !isForceMode)
            {
                var modifyBy = ContextHeader.GetHeader<System.Guid>(Constants.ContextHeaders.ModifyBy);
                // A write outside a signed-in user's call is PELDEBEX's own (a monitor, a sync): it keeps the owners it sets.
                var modifiedByPeldebex = ContextHeader.GetHeader<bool>(Constants.ContextHeaders.ModifyByPELDEBEX) || modifyBy == System.Guid.Empty;
                var modifyOn = m_dateTime.UtcNowTrimed;

                var properties = new System.Collections.Generic.List<string> { Constants.PropertyNames.ModifiedBy,
                    Constants.PropertyNames.ModifiedOn, Constants.PropertyNames.CreatedBy, Constants.PropertyNames.CreatedOn,
                    Constants.PropertyNames.OwnerId };

                // All five audit keys must be present, or the dictionary is left untouched. That
                // is why TryGetValue below always finds its key, so only a null or Guid.Empty
                // value counts as missing; any other value must be a boxed Guid for the cast to
                // work.
                if (properties.All(updatedExtension.ContainsKey))
                {
                    if (!modifiedByPeldebex)
                    {
                        updatedExtension[Constants.PropertyNames.ModifiedBy] = modifyBy;
                        SetState(persister, state, Constants.PropertyNames.ModifiedBy, modifyBy);
                    }

                    updatedExtension[Constants.PropertyNames.ModifiedOn] = modifyOn;
                    SetState(persister, state, Constants.PropertyNames.ModifiedOn, modifyOn);

                    object createdByValue;

                    // A null or empty CreatedBy marks a new row: CreatedOn is stamped now, and
                    // CreatedBy too unless PELDEBEX is writing. Otherwise the stored pair goes
                    // back into state unchanged.
                    if (!updatedExtension.TryGetValue(Constants.PropertyNames.CreatedBy, out createdByValue) || createdByValue == null || (System.Guid)createdByValue == System.Guid.Empty)
                    {
                        if (!modifiedByPeldebex)
                        {
                            updatedExtension[Constants.PropertyNames.CreatedBy] = modifyBy;
                            SetState(persister, state, Constants.PropertyNames.CreatedBy, modifyBy);
                        }

                        updatedExtension[Constants.PropertyNames.CreatedOn] = modifyOn;
                        SetState(persister, state, Constants.PropertyNames.CreatedOn, modifyOn);
                    }
                    else
                    {
                        object createdOnValue;
                        updatedExtension.TryGetValue(Constants.PropertyNames.CreatedOn, out createdOnValue);
                        SetState(persister, state, Constants.PropertyNames.CreatedBy, createdByValue);
                        SetState(persister, state, Constants.PropertyNames.CreatedOn, createdOnValue);
                    }

                    // OwnerId is filled from the caller only when it is null or Guid.Empty; an
                    // existing owner is kept, and PELDEBEX writes never touch it.
                    if (!modifiedByPeldebex)
                    {
                        object ownerValue;
                        if (!updatedExtension.TryGetValue(Constants.PropertyNames.OwnerId, out ownerValue) || ownerValue == null || (System.Guid)ownerValue == System.Guid.Empty)
                        {
                            updatedExtension[Constants.PropertyNames.OwnerId] = modifyBy;
                            SetState(persister, state, Constants.PropertyNames.OwnerId, modifyBy);
                        }
                        else
                        {
                            SetState(persister, state, Constants.PropertyNames.OwnerId, ownerValue);
                        }
                    }
                }
            }
            
            return false;
        }
    }
}
