/*
 * Two abstract service bases over server-side records of site objects. The custom-field base lists
 * the site custom fields of every record not marked removed. The extension base loads that list
 * once through the injected service and caches it until Initialize clears it. On each entity read,
 * it turns Guid-typed extension values that parse as Guids into real Guid objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public abstract class JalneLixWordPressCustomFieldObjectService<TJalneLixWordPressEntity, TWordPressEntitySyncHeader> : JalneLixWordPressObjectService<TJalneLixWordPressEntity, WordPressCustomField, TWordPressEntitySyncHeader>
        where TJalneLixWordPressEntity : JalneLixWordPressObject<WordPressCustomField>, new()
        where TWordPressEntitySyncHeader : LongIdSyncHeader
    {
        protected JalneLixWordPressCustomFieldObjectService(IObjectDao objectDao) : base(objectDao, new DateTimeSystem())
        {
        }

        public IList<WordPressCustomField> LoadAllWordPressCustomField()
        {
            // Removed records are filtered out in the query, and only each record's site entity is
            // returned.
            return m_objectDao.GetQuery<TJalneLixWordPressEntity>().Where(e => !e.IsRemoved).Select(e => e.Entity).ToList();
        }
    }

    public abstract class JalneLixWordPressObjectWithExtensionService<TJalneLixWordPressEntity, TWordPressEntity, TWordPressEntitySyncHeader> : JalneLixWordPressObjectService<TJalneLixWordPressEntity, TWordPressEntity, TWordPressEntitySyncHeader>
        where TJalneLixWordPressEntity : JalneLixWordPressEntity<TWordPressEntity>, new()
        where TWordPressEntity : WordPressEntityWithExtension
        where TWordPressEntitySyncHeader : LongIdSyncHeader
    {
        private readonly IJalneLixWordPressCustomFieldService m_jalneLixWordPressCustomFieldService;

        private IList<WordPressCustomField> m_allWordPressCustomField;

        protected JalneLixWordPressObjectWithExtensionService(IObjectDao objectDao, IJalneLixWordPressCustomFieldService jalneLixWordPressCustomFieldService) : base(objectDao, new DateTimeSystem())
        {
            this.m_jalneLixWordPressCustomFieldService = jalneLixWordPressCustomFieldService;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Clearing the cache after the base reset makes the next entity read reload the custom
            // fields, so field changes since the last run are picked up.
            m_allWordPressCustomField = null;
        }

        private IList<WordPressCustomField> GetAllWordPressCustomField()
        {
            // Only null means not loaded, so an empty result is cached as well and is not fetched
            // again until Initialize.
            if (m_allWordPressCustomField == null)
            {
                m_allWordPressCustomField = this.m_jalneLixWordPressCustomFieldService.LoadAllWordPressCustomField();
            }
            return m_allWordPressCustomField;
        }

        public override TWordPressEntity GetWordPressEntity(long id)
        {
            var result = base.GetWordPressEntity(id);
            if (result == null)
            {
                return null;
            }

            foreach (var wordPressCustomField in this.GetAllWordPressCustomField().Where(e => e.DataType == WordPressCustomFieldType.Guid))
            {
                object val;
                // A field missing from Extensions leaves val null, so the check below skips it
                // rather than adding a key.
                result.Extensions.TryGetValue(wordPressCustomField.FieldId, out val);

                Guid guid;
                // Going through ToString lets a value stored as text or as a Guid both parse; a
                // value that does not parse is left unchanged.
                if (val != null && Guid.TryParse(val.ToString(), out guid))
                {
                    // The loop runs over the custom fields, not over Extensions, so overwriting an
                    // existing key here does not disturb the enumeration.
                    result.Extensions[wordPressCustomField.FieldId] = guid;
                }
            }
            return result;
        }
    }
}
