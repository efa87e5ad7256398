/*
 * Wraps an invoice service so that saving an invoice also announces it as an item linked to its
 * opportunity. Constructor arguments go to the EntityServiceProxy base, except the relation
 * message service, which is kept here for Save. Save first runs base.Save, then sends one relation
 * notice that names the opportunity and lists the saved invoice's id. The two load methods only
 * forward to the service held by the base class and send no messages.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>InvoiceBaseServiceProxy class</summary>
	/// <summary>InvoiceBase 动态代理对象</summary>
	public class InvoiceBaseServiceProxy : EntityServiceProxy<InvoiceBase, InvoiceBaseListView, IInvoiceBaseService, IInvoiceBaseMessageService>, IInvoiceBaseService
	{
        #region Private Members
        /// <summary>
        /// Used only by Save, to report the invoice-to-opportunity link after each save.
        /// </summary>
        private readonly IRelationMessageService m_relationMessageService;
        #endregion

        #region Constructor
        /// <summary>InvoiceBase 构造函数</summary>
        /// <param name="invoiceBaseService">对象操作实例</param>
        /// <param name="invoiceBaseMessageService">对象消息服务实例</param>
        /// <param name="relationMessageService">关联消息服务实例</param>
        public InvoiceBaseServiceProxy(IInvoiceBaseService invoiceBaseService, IInvoiceBaseMessageService invoiceBaseMessageService, IRelationMessageService relationMessageService)
			: base(invoiceBaseService, invoiceBaseMessageService)
        {
            m_relationMessageService = relationMessageService;
        }
        #endregion

        #region Public Methods
        /// <summary>Load all entities by invoice Id</summary>
        /// <param name="invoiceId">发票编号</param>
        /// <returns>Entity集合</returns>
        public IList<Object.Entity> LoadAllEntitiesByInvoiceId(Guid invoiceId)
        {
            // Read-only pass-through to the wrapped service; nothing is sent.
            return m_entityService.LoadAllEntitiesByInvoiceId(invoiceId);
        }
        #endregion

        /// <summary>保存实体信息</summary>
        /// <param name="invoice">发票</param>
        /// <returns>保存后的发票</returns>
        public override InvoiceBase Save(InvoiceBase invoice)
        {
            // The returned invoice, not the argument, supplies the id and opportunity below; if
            // base.Save throws, no relation notice is sent.
            var entity = base.Save(invoice);

            IList<Guid> list = new List<Guid> {entity.Id};
            var opportunityId = entity.OpportunityId;
            m_relationMessageService.OnSaved(new Object.Entity(EntityType.Opportunity, opportunityId), ItemType.Invoice,
                list);

            return entity;
        }

        /// <summary>Load All Pending OverDue</summary>
        /// <returns>InvoiceBase集合</returns>
        public IList<InvoiceBase> LoadAllPendingOverDue()
        {
            return m_entityService.LoadAllPendingOverDue();
        }
	}
}
