/*
 * Builds sync headers for CompanyMeta records, copying Id, Description as Name, IsDeleted as
 * IsRemoved and Timestamp as LastUpdate. Headers come either from all rows changed since a
 * last-sync time or from an explicit id list, both read through the CompanyMeta DAO query and
 * keyed by Id. Neither load uses the userId argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressSyncJalneLixCompanyCustomFieldHeaderService : WordPressSyncJalneLixEntityHeaderService<
	CompanyMetaSyncHeader>, IWordPressSyncJalneLixCompanyCustomFieldHeaderService, ISyncEntityHeaderService<Guid, CompanyMetaSyncHeader>
{
	private readonly ICompanyMetaDao _companyMetaDao;

	public WordPressSyncJalneLixCompanyCustomFieldHeaderService(ICompanyMetaDao companyMetaDao)
	{
		_companyMetaDao = companyMetaDao;
	}

	/// <summary>
	/// A header's only distinction is its Name, which holds the meta's Description.
	/// </summary>
	public override IList<string> GetDistinctions(CompanyMetaSyncHeader entityHeader)
	{
		var list = new List<string>();
		list.Add(entityHeader.Name);
		return list;
	}

	public override IDictionary<Guid, CompanyMetaSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
	{
		// The >= comparison makes lastSync inclusive, and ToDictionary throws if two rows share an
		// Id.
		return _companyMetaDao.GetQuery().Where((CompanyMeta x) => x.Timestamp >= lastSync).Select((CompanyMeta x) => new CompanyMetaSyncHeader
		{
			Id = x.Id,
			Name = x.Description,
			IsRemoved = x.IsDeleted,
			LastUpdate = x.Timestamp
		})
			.ToDictionary((CompanyMetaSyncHeader x) => x.Id);
	}

	[Transaction(ReadOnly = true)]
	public override IDictionary<Guid, CompanyMetaSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
	{
		Dictionary<Guid, CompanyMetaSyncHeader> dictionary = new Dictionary<Guid, CompanyMetaSyncHeader>();
		// Each sublist produced by Split(2000) gets its own query, and ids with no matching row
		// are simply absent from the result.
		foreach (IList<Guid> subIdList in idList.Split(2000))
		{
			foreach (CompanyMetaSyncHeader subHeader in _companyMetaDao.GetQuery().Where((CompanyMeta x) => subIdList.Contains(x.Id))
				.Select((CompanyMeta x) => new CompanyMetaSyncHeader
				{
					Id = x.Id,
					Name = x.Description,
					IsRemoved = x.IsDeleted,
					LastUpdate = x.Timestamp
				}))
			{
				// Indexer assignment lets a repeated id overwrite the earlier header instead of
				// throwing.
				dictionary[subHeader.Id] = subHeader;
			}
		}
		return dictionary;
	}
}
