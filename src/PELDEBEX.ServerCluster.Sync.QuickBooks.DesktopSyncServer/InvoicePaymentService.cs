/*
 * Maps QuickBooks Desktop receive-payment transactions to and from QuickBooksPaymentAgent through
 * QBFC message sets. The query builders append a ReceivePaymentQuery, either for one TxnID with
 * line items or for payments modified after a date. The add and modify builders fill a payment and
 * apply its whole amount to a single invoice. Query and add/modify responses become agents, and
 * query responses can also be returned as raw records. A modify needs the existing
 * IReceivePaymentRet first so its TxnID and EditSequence can be copied, while delete and header
 * conversion throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using QBFC13Lib;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class InvoicePaymentService :
        BaseItemService<QuickBooksPaymentAgent, object>, IInvoicePaymentService
    {
        /// <summary>
        /// Returns the agent's Id, which ConvertToAgent fills from the payment's TxnID, so the
        /// identifier is the QuickBooks transaction ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string FindIdByEntity(QuickBooksPaymentAgent entity)
        {
            return entity.Id;
        }

        /// <summary>
        /// Looks up exactly one payment by TxnID, with IncludeLineItems set so the returned record
        /// carries its applied-to lines.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            IReceivePaymentQuery receivePaymentQueryRq = msgSetRequest.AppendReceivePaymentQueryRq();
            receivePaymentQueryRq.ORTxnQuery.TxnIDList.Add(id);
            receivePaymentQueryRq.IncludeLineItems.SetValue(true);
        }

        /// <summary>
        /// With a null modifiedAfter no filter is set, so the query is not limited by modified
        /// date.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null)
        {
            IReceivePaymentQuery receivePaymentQueryRq = msgSetRequest.AppendReceivePaymentQueryRq();
            if (modifiedAfter != null)
                receivePaymentQueryRq.ORTxnQuery.TxnFilter.ORDateRangeFilter.ModifiedDateRangeFilter
                    .FromModifiedDate.SetValue(modifiedAfter.Value, false);
        }

        /// <summary>
        /// Builds a ReceivePaymentAdd request for a new payment, filled entirely by FillPaymentAdd.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, QuickBooksPaymentAgent entity)
        {
            IReceivePaymentAdd receivePaymentAdd = msgsetRequest.AppendReceivePaymentAddRq();
            FillPaymentAdd(receivePaymentAdd, entity);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem,
            QuickBooksPaymentAgent entity)
        {
            // existItem must be a receive-payment record, otherwise the modify request is not
            // built and an exception is thrown.
            var existEntity = existItem as IReceivePaymentRet;
            if (existEntity == null) throw new Exception("Không tìm thấy item");
            IReceivePaymentMod receivePaymentRq = msgsetRequest.AppendReceivePaymentModRq();
            // TxnID and EditSequence come from the current QuickBooks record, because QuickBooks
            // rejects a modify whose EditSequence no longer matches the stored one.
            receivePaymentRq.TxnID.SetValue(existEntity.TxnID.GetValue());
            receivePaymentRq.EditSequence.SetValue(existEntity.EditSequence.GetValue());
            FillPaymentMod(receivePaymentRq, entity);
        }

        /// <summary>
        /// Payments cannot be deleted through this service, so any delete request throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Query responses yield one agent per non-null entry, add and modify responses yield a
        /// list of at most one agent, and any other response type throws NotSupportedException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override IList<QuickBooksPaymentAgent> ConvertResponse(ENResponseType responseType,
            IResponse response, QuickBooksPaymentAgent original = null)
        {
            if (responseType == ENResponseType.rtReceivePaymentQueryRs)
            {
                IList<QuickBooksPaymentAgent> res = new List<QuickBooksPaymentAgent>();
                var paymentRetList = (IReceivePaymentRetList) response.Detail;
                for (int i = 0; i < paymentRetList.Count; i++)
                {
                    var customVendorTypeRet = paymentRetList.GetAt(i);
                    if (customVendorTypeRet != null)
                    {
                        QuickBooksPaymentAgent invoice = ConvertToAgent(customVendorTypeRet);
                        res.Add(invoice);
                    }
                }

                return res;
            }
            if (responseType == ENResponseType.rtReceivePaymentAddRs ||
                responseType == ENResponseType.rtReceivePaymentModRs)
            {
                IList<QuickBooksPaymentAgent> res = new List<QuickBooksPaymentAgent>();
                var customVendorTypeRet = (IReceivePaymentRet) response.Detail;
                if (customVendorTypeRet != null)
                {
                    QuickBooksPaymentAgent invoice = ConvertToAgent(customVendorTypeRet);
                    res.Add(invoice);
                }

                return res;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Header conversion is not supported for payments and always throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override IList<object> ConvertResponseToHeader(ENResponseType responseType, IResponse response)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only query responses are accepted; the raw records are returned unconverted so callers
        /// such as GetPaymentRet can read QuickBooks fields directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override IList<IQBBase> ConvertResponseToQbBase(ENResponseType responseType, IResponse response)
        {
            if (responseType == ENResponseType.rtReceivePaymentQueryRs)
            {
                IList<IQBBase> res = new List<IQBBase>();
                var paymentRetList = (IReceivePaymentRetList) response.Detail;
                for (int i = 0; i < paymentRetList.Count; i++)
                {
                    var customVendorTypeRet = paymentRetList.GetAt(i);
                    if (customVendorTypeRet != null)
                    {
                        res.Add(customVendorTypeRet);
                    }
                }

                return res;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Blocks on the asynchronous GetQbBase and returns null when the result is not a
        /// receive-payment record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IReceivePaymentRet GetPaymentRet(string id)
        {
            var qb = GetQbBase(id).GetAwaiter().GetResult();

            return qb as IReceivePaymentRet;
        }

        /// <summary>
        /// Copies only the identity, timestamps, total, date and payment method, so CustomerId and
        /// InvoiceId stay unset on agents built here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private QuickBooksPaymentAgent ConvertToAgent(IReceivePaymentRet e)
        {
            var eData = new QuickBooksPaymentAgent();
            eData.Id = e.TxnID.GetValue();
            // Both timestamps are stored as UTC.
            eData.ModifiedOn = e.TimeModified.GetValue().ToUniversalTime();
            eData.CreatedOn = e.TimeCreated.GetValue().ToUniversalTime();

            // The SDK amount is a double and is cast to decimal, so 125.5 becomes 125.5m.
            eData.Amount = (decimal) e.TotalAmount.GetValue();
            eData.Date = e.TxnDate.GetValue();
            eData.Description = "";
            // "Check" is the fallback name when the payment has no PaymentMethodRef, and is
            // overwritten when one exists.
            eData.PaymentMethodName = "Check";
            if (e.PaymentMethodRef != null)
            {
                eData.PaymentMethodName = e.PaymentMethodRef.FullName.GetValue();
            }

            return eData;
        }

        /// <summary>
        /// Customer is referenced by ListID and payment method by FullName; a single applied-to
        /// entry sends the full amount to InvoiceId, so Amount 250.00m sets both TotalAmount and
        /// PaymentAmount to 250.0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillPaymentAdd(IReceivePaymentAdd receivePaymentRq, QuickBooksPaymentAgent entity)
        {
            receivePaymentRq.CustomerRef.ListID.SetValue(entity.CustomerId);

            receivePaymentRq.TxnDate.SetValue(entity.Date);
            // Amounts are cast from decimal to double because the QBFC amount fields take double
            // values.
            receivePaymentRq.TotalAmount.SetValue((double) entity.Amount);
            receivePaymentRq.PaymentMethodRef.FullName.SetValue(entity.PaymentMethodName);
            IAppliedToTxnAdd appliedToTxnAdd = receivePaymentRq.ORApplyPayment.AppliedToTxnAddList.Append();
            appliedToTxnAdd.TxnID.SetValue(entity.InvoiceId);
            appliedToTxnAdd.PaymentAmount.SetValue((double) entity.Amount);
        }

        /// <summary>
        /// Unlike the add, no customer reference is set; date, total, method and one applied-to
        /// entry for InvoiceId with the full amount are written again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillPaymentMod(IReceivePaymentMod receivePaymentRq, QuickBooksPaymentAgent entity)
        {
            receivePaymentRq.TxnDate.SetValue(entity.Date);
            receivePaymentRq.TotalAmount.SetValue((double) entity.Amount);
            receivePaymentRq.PaymentMethodRef.FullName.SetValue(entity.PaymentMethodName);
            IAppliedToTxnMod appliedToTxnAdd = receivePaymentRq.AppliedToTxnModList.Append();
            appliedToTxnAdd.TxnID.SetValue(entity.InvoiceId);
            appliedToTxnAdd.PaymentAmount.SetValue((double) entity.Amount);
        }
    }
}
