/*
 * Maps product fields in both directions between the local InvoiceProduct and the WordPressProduct
 * used by the WordPress sync. The public overrides ignore the sync configuration and pass straight
 * to the two internal converters. Each converter fills the target it is given, or creates a new
 * one when none is passed, and returns it. Only name, description and unit price go both ways.
 * Timestamps flow only toward WordPress, and the removed flag flows only from WordPress.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressInvoiceProductConvertService
        : SyncEntityConvertService<long, InvoiceProduct, WordPressProduct>, IWordPressInvoiceProductConvertService
    {
        /// <summary>
        /// The clock is created here rather than injected, so the outbound Timestamp is always the
        /// real current UTC time.
        /// </summary>
        private readonly IDateTime _dateTime;

        public WordPressInvoiceProductConvertService()
        {
            _dateTime = new DateTimeSystem();
        }

        // ReSharper disable once InconsistentNaming
        internal WordPressProduct ConvertJalneLixToWordPress(InvoiceProduct jalneLixEntity, WordPressProduct externalEntity = null)
        {
            // A null source cannot be converted, so it throws instead of returning an empty
            // target.
            if (jalneLixEntity == null)
            {
                throw new ApplicationException("Entity is null");
            }

            // Passing an existing target updates it in place, and its other fields are kept.
            if (externalEntity == null)
            {
                externalEntity = new WordPressProduct();
            }

            externalEntity.Title = jalneLixEntity.Name;
            externalEntity.Description = jalneLixEntity.Description;
            externalEntity.UnitPrice = jalneLixEntity.UnitPrice;
            // The local entity's own timestamp is kept as the remote modification time, and
            // Timestamp then marks when this conversion ran.
            externalEntity.ModifiedOn = jalneLixEntity.Timestamp;
            externalEntity.Timestamp = _dateTime.UtcNow;

            return externalEntity;
        }

        // ReSharper disable once InconsistentNaming
        internal InvoiceProduct ConvertWordPressToJalneLix(WordPressProduct externalEntity, InvoiceProduct jalneLixEntity = null)
        {
            if (externalEntity == null)
            {
                throw new ApplicationException("Entity is null");
            }

            if (jalneLixEntity == null)
            {
                jalneLixEntity = new InvoiceProduct();
            }

            jalneLixEntity.Name = externalEntity.Title;
            jalneLixEntity.Description = externalEntity.Description;
            jalneLixEntity.UnitPrice = externalEntity.UnitPrice;
            // The product counts as removed only when the WordPress status is Trash. Any other
            // status, including a restored one, sets IsRemoved back to false.
            jalneLixEntity.IsRemoved = externalEntity.Status == WordPressStatus.Trash;

            return jalneLixEntity;
        }

        /// <summary>
        /// syncConfig is not used by either direction.
        /// </summary>
        public override InvoiceProduct ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressProduct externalEntity,
            InvoiceProduct jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressProduct ConvertJalneLixToExternal(SyncConfig syncConfig, InvoiceProduct jalneLixEntity,
            WordPressProduct externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
