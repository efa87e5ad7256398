/*
 * Invoice payment method service built on PropertyObjectService, with a second store of invoice
 * payments used only to decide whether a method is in use. IsUsed returns true when at least one
 * payment refers to the given method id.
 */
using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>InvoicePaymentMethod 操作类</summary>
    public class InvoicePaymentMethodService : PropertyObjectService<InvoicePaymentMethod>, IInvoicePaymentMethodService
    {
        #region Private Members
        private readonly IInvoicePaymentDao m_invoicePaymentDao;
        #endregion

        #region Constructor
        /// <summary>InvoicePaymentMethod 构造函数</summary>
        /// <param name="invoicePaymentMethodDao">InvoicePaymentMethod InvoicePaymentMethod仓库</param>
        /// <param name="invoicePaymentDao">InvoicePayment InvoicePayment仓库</param>
        public InvoicePaymentMethodService(IInvoicePaymentMethodDao invoicePaymentMethodDao, IInvoicePaymentDao invoicePaymentDao)
            : base(invoicePaymentMethodDao)
        {
            m_invoicePaymentDao = invoicePaymentDao;
        }
        #endregion

        /// <summary>判断对象是否被使用过</summary>
        /// <param name="id">实体编号</param>
        /// <returns>是否被使用</returns>
        public override bool IsUsed(Guid id)
        {
            // An empty id skips the query and counts as unused.
            if (id == Guid.Empty) return false;

            // Any stops at the first payment whose method id matches; a method referenced by no
            // payment yields false.
            var exists =m_invoicePaymentDao.GetQuery().Any(obj => obj.PaymentMethod.Id == id);
            return exists;
        }
    }
}
