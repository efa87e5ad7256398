/*
 * Declares the data-access and service contracts for currencies, taxes and their history records.
 * Each interface adds no members and only binds a generic contract from the Object namespace to
 * one record type.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property
{
	public interface ICurrencyDao : IObjectDao<Currency>
	{
	}

	public interface ICurrencyHistoryDao : IObjectHistoryDao<CurrencyHistory>
	{
	}

	public interface ICurrencyHistoryService : IObjectHistoryService<CurrencyHistory>
	{
	}

	public interface ICurrencyService : IPropertyObjectService<Currency>
	{
	}

	public interface ITaxDao : IObjectDao<Tax>
	{
	}

	public interface ITaxHistoryDao : IObjectHistoryDao<TaxHistory>
	{
	}

	public interface ITaxHistoryService : IObjectHistoryService<TaxHistory>
	{
	}

	public interface ITaxService : IPropertyObjectService<Tax>
	{
	}
}
