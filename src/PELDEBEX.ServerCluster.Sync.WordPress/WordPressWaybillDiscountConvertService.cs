/*
 * Copies waybill discounts between the local and WordPress shapes in both directions, filling a
 * given target or a new one. The two framework overrides ignore the sync config and call the
 * matching direction method. Each result is stamped with the current UTC time from the injected
 * clock.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressWaybillDiscountConvertService : SyncEntityConvertService<long, WaybillDiscount, WordPressWaybillDiscount>, IWordPressWaybillDiscountConvertService
	{
		private readonly IDateTime _datetime;

		public WordPressWaybillDiscountConvertService(IDateTime datetime)
		{
			_datetime = datetime;
		}

		/// <summary>
		/// Throws ApplicationException on a null source. When no target is given, a new one starts
		/// with Status Active; an existing target keeps its Status.
		/// </summary>
		public WordPressWaybillDiscount ConvertWaybillDiscountToWordPressWaybillDiscount(WaybillDiscount waybillDiscount, WordPressWaybillDiscount wordPressWaybillDiscount = null)
		{
			if (waybillDiscount == null){
			  throw new ApplicationException("the entity cannot be null");
			}
			if (wordPressWaybillDiscount == null)
			{
				wordPressWaybillDiscount = new WordPressWaybillDiscount
				{
					Status = WordPressStatus.Active,
				};
			}
			wordPressWaybillDiscount.Name = waybillDiscount.Name;
			wordPressWaybillDiscount.Value = waybillDiscount.Value;
			wordPressWaybillDiscount.IsDefault = waybillDiscount.IsDefault;
			wordPressWaybillDiscount.OrderIndex = waybillDiscount.OrderIndex;
			// Type is mapped only for None, Price and Quantity; any other value leaves the
			// target's Type as it was, or at its default on a new object.
			if (waybillDiscount.Type == WaybillDiscountType.None)
            {
				wordPressWaybillDiscount.Type = WordPressWaybillDiscountType.None;
            }
			else if (waybillDiscount.Type == WaybillDiscountType.Price)
            {
				wordPressWaybillDiscount.Type = WordPressWaybillDiscountType.Price;
			}
			else if (waybillDiscount.Type == WaybillDiscountType.Quantity)
			{
				wordPressWaybillDiscount.Type = WordPressWaybillDiscountType.Quantity;
			}
			// The timestamp is the conversion time, not a copy of the source's timestamp.
			wordPressWaybillDiscount.Timestamp = _datetime.UtcNow;
			return wordPressWaybillDiscount;
		}

		/// <summary>
		/// Throws ApplicationException on a null source, and creates an empty WaybillDiscount when
		/// no target is passed.
		/// </summary>
		public WaybillDiscount ConvertWordPressToJalneLix(WordPressWaybillDiscount wordPressWaybillDiscount, WaybillDiscount waybillDiscount = null)
		{
			if (wordPressWaybillDiscount == null)
			{
				throw new ApplicationException("the entity cannot be null");
			}
			if (waybillDiscount == null)
			{
				waybillDiscount = new WaybillDiscount
				{
				};
			}
			waybillDiscount.Name = wordPressWaybillDiscount.Name;
			waybillDiscount.Value = wordPressWaybillDiscount.Value;
			waybillDiscount.IsDefault = wordPressWaybillDiscount.IsDefault;
			waybillDiscount.OrderIndex = wordPressWaybillDiscount.OrderIndex;
			if (wordPressWaybillDiscount.Type == WordPressWaybillDiscountType.None)
			{
				waybillDiscount.Type = WaybillDiscountType.None;
			}
			else if (wordPressWaybillDiscount.Type == WordPressWaybillDiscountType.Price)
			{
				waybillDiscount.Type = WaybillDiscountType.Price;
			}
			else if (wordPressWaybillDiscount.Type == WordPressWaybillDiscountType.Quantity)
			{
				waybillDiscount.Type = WaybillDiscountType.Quantity;
			}
			// Only a Trash status marks the discount removed: Trash gives true, while Active or
			// any other status gives false, even on a target that was removed before.
			waybillDiscount.IsRemoved = wordPressWaybillDiscount.Status == WordPressStatus.Trash;
			waybillDiscount.Timestamp = _datetime.UtcNow;
			return waybillDiscount;
		}

		/// <summary>
		/// The sync config is not used; this direction depends only on the two entities.
		/// </summary>
		public override WaybillDiscount ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressWaybillDiscount externalEntity, WaybillDiscount jalneLixEntity = null)
		{
			return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
		}

		public override WordPressWaybillDiscount ConvertJalneLixToExternal(SyncConfig syncConfig, WaybillDiscount jalneLixEntity, WordPressWaybillDiscount externalEntity = null)
		{

			return ConvertWaybillDiscountToWordPressWaybillDiscount(jalneLixEntity, externalEntity);
		}
	}
}
