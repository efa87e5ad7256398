/*
 * Gives waybill-to-contact link records the storage operations of the inherited base service, plus
 * one lookup that returns every link for a given contact ID. Spring runs that lookup in a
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
	/// 运输票对往来联系人-服务
	/// {35C91D7D-0E6E-4886-8856-5007CC65FA45}
	/// </summary>
	public class WaybillToContactService : ObjectService<WaybillToContact>, IWaybillToContactService
	{
		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="waybillToContactDao">数据库访问</param>
		public WaybillToContactService(IWaybillToContactDao waybillToContactDao)
			: base(waybillToContactDao)
		{
		}
		
		/// <summary>
		/// 联系人运输票关联表ID[UK]隐式引用往来联系人表ContactID[UK]
		/// GetByWaybillToContactId
		/// {35C91D7D-0E6E-4886-8856-5007CC65FA45}
		/// </summary>
		/// <param name="contactId">对象GUID</param>
		/// <returns></returns>
		[Transaction(ReadOnly = true)]
		public IList<WaybillToContact> LoadAllWithContactId(Guid contactId)
		{
			// The stored DAO is cast to the Guid-keyed interface to reach GetQuery. ToList runs
			// the ContactId filter before the method returns, so inside the transaction, and gives
			// an empty list when no link matches.
			return ((IObjectDao<WaybillToContact, Guid>)m_objectDao).GetQuery().Where(p => p.ContactId == contactId).ToList();
		}
	}
}
