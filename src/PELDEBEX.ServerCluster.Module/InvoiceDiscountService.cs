/*
 * Invoice discount service built on PropertyObjectService over the discount store; its only change
 * is IsUsed, which answers false for every id without any lookup.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>InvoiceDiscount 操作类</summary>
    public class InvoiceDiscountService : PropertyObjectService<InvoiceDiscount>, IInvoiceDiscountService
    {
        #region Constructor
        /// <summary>InvoiceDiscount 构造函数</summary>
        /// <param name="invoiceDiscountDao">InvoiceDiscount InvoiceDiscount仓库</param>
        public InvoiceDiscountService(IInvoiceDiscountDao invoiceDiscountDao)
            : base(invoiceDiscountDao)
        {
        }
        #endregion

        /// <summary>判断对象是否被使用过</summary>
        /// <param name="id">实体编号</param>
        /// <returns>是否被使用</returns>
        public override bool IsUsed(Guid id)
        {
            // No store is queried, so the result does not depend on the id.
            return false;
        }
    }
}
