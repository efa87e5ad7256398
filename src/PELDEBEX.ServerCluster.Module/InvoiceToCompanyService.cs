/*
 * Object service for InvoiceToCompany records that adds a lookup of every record carrying a given
 * company id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
	public class InvoiceToCompanyService : ObjectService<InvoiceToCompany>, IInvoiceToCompanyService
	{
		public InvoiceToCompanyService(IInvoiceToCompanyDao invoiceToCompanyDao)
			: base(invoiceToCompanyDao)
		{
		}

		/// <summary>
		/// Runs in a read-only transaction. It filters the base DAO's query on CompanyId and
		/// materialises the result with ToList, so an id that matches nothing returns an empty
		/// list.
		/// </summary>
		[Transaction(ReadOnly = true)]
		public IList<InvoiceToCompany> LoadAllWithCompanyId(Guid companyId)
		{
			return m_objectDao.GetQuery().Where(invoiceToCompany => invoiceToCompany.CompanyId == companyId).ToList();
		}
	}
}
