/*
 * Adapts ICompanyMetaService to the sync-entity contract, passing Get, Save, Update and Delete
 * straight through and returning each service result unchanged.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressSyncJalneLixCompanyCustomFieldService : IWordPressSyncJalneLixCompanyCustomFieldService, ISyncEntityService<Guid, CompanyMeta>
{
	private readonly ICompanyMetaService _companyMetaService;

	public WordPressSyncJalneLixCompanyCustomFieldService(ICompanyMetaService companyMetaService)
	{
		_companyMetaService = companyMetaService;
	}

	/// <summary>
	/// There is nothing to set up, so the sync configuration is ignored.
	/// </summary>
	public void Initialize(SyncConfig syncConfig)
	{
	}

	public CompanyMeta Get(Guid id)
	{
		return _companyMetaService.Get(id);
	}

	public CompanyMeta Save(CompanyMeta jalneLixEntity)
	{
		return _companyMetaService.Save(jalneLixEntity);
	}

	public CompanyMeta Update(CompanyMeta jalneLixEntity)
	{
		return _companyMetaService.Update(jalneLixEntity);
	}

	public void Delete(Guid id)
	{
		_companyMetaService.Delete(id);
	}

	/// <summary>
	/// Always returns an empty list, so CompanyMeta entities carry no distinction values here,
	/// unlike their headers, whose distinction is the Name.
	/// </summary>
	public IList<string> GetDistinction(CompanyMeta entity)
	{
		return new List<string>();
	}
}
