/*
 * Gives waybill-to-company link records the storage operations of the inherited base service, plus
 * one lookup that returns every link for a given company ID. Spring runs that lookup in a
 * read-only transaction set by its attribute.
 */
using Spring.Transaction.Interceptor;
using System.Linq;
using System.Collections.Generic;
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// 运输票对往来单位-服务
	/// {C45419B7-ADED-4C5D-A64E-26E7E755C603}
	/// </summary>
	public class WaybillToCompanyService : ObjectService<WaybillToCompany>, IWaybillToCompanyService
	{
		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="waybillToCompanyDao">数据库访问</param>
		public WaybillToCompanyService(IWaybillToCompanyDao waybillToCompanyDao)
			: base(waybillToCompanyDao)
		{
		}
		
		/// <summary>
		/// 往来单位运输票关联表ID[UK]隐式引用往来单位表CompanyID[UK]
		/// GetByWaybillToCompanyId
		/// {C45419B7-ADED-4C5D-A64E-26E7E755C603}
		/// </summary>
		/// <param name="companyId">对象GUID</param>
		/// <returns></returns>
		[Transaction(ReadOnly = true)]
		public IList<WaybillToCompany> LoadAllWithCompanyId(Guid companyId)
		{
			// The stored DAO is cast to the Guid-keyed interface to reach GetQuery. ToList runs
			// the CompanyId filter before the method returns, so inside the transaction, and gives
			// an empty list when no link matches.
			return ((IObjectDao<WaybillToCompany, Guid>)m_objectDao).GetQuery().Where(p => p.CompanyId == companyId).ToList();
		}
	}
}
