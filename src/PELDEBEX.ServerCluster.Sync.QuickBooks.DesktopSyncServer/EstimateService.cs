/*
 * Maps QuickBooks Desktop estimates to and from QuickBooksInvoiceAgent objects through QBFC
 * message sets, filling the query, add, modify and response-conversion hooks of BaseItemService.
 * Queries fetch one estimate by transaction ID with its lines, or every estimate modified after a
 * given time. Responses become full agents, lightweight headers, or the raw IEstimateRet objects
 * that an update later needs as its existing item. Converting a full estimate makes a blocking
 * call to the terms service for each estimate with terms. Saving an estimate with no lines asks
 * the product service for a placeholder item. Deletion is not supported.
 */
using System;
using System.Collections.Generic;
using QBFC13Lib;
using System.Runtime.CompilerServices;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// Estimates are carried in the same agent and header types as invoices and are told apart by
    /// InvoiceType.Estimate, which every conversion here sets.
    /// </summary>
    public class EstimateService : BaseItemService<QuickBooksInvoiceAgent, QuickBooksInvoiceHeader>, IEstimateService
    {
        /// <summary>
        /// Used only in ConvertEstimate, to look up an estimate's terms and read their standard due
        /// days.
        /// </summary>
        private readonly ITermsService _termsService;
        /// <summary>
        /// Used only when adding an estimate whose Line list is empty, to get the ListID of a
        /// placeholder item.
        /// </summary>
        private readonly IInvoiceProductService _invoiceProductService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EstimateService(ITermsService termsService,
            IInvoiceProductService invoiceProductService)
        {
            _termsService = termsService;
            _invoiceProductService = invoiceProductService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string FindIdByEntity(QuickBooksInvoiceAgent entity)
        {
            // The agent's Id is the estimate's TxnID, as ConvertEstimate fills it, so it can be
            // passed straight back into the query by ID.
            return entity.Id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            IEstimateQuery estimateQuery = msgSetRequest.AppendEstimateQueryRq();
            estimateQuery.ORTxnQuery.TxnIDList.Add(id);
            // Without IncludeLineItems the returned estimate has no line list, and ConvertEstimate
            // would produce an agent with an empty Line.
            estimateQuery.IncludeLineItems.SetValue(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null)
        {
            // This query does not ask for line items, so agents built from its results carry no
            // lines; the by-ID query above is the one that loads them.
            IEstimateQuery estimateQueryRq = msgSetRequest.AppendEstimateQueryRq();

            // A null modifiedAfter leaves the filter unset, so the query returns all estimates.
            if (modifiedAfter != null)
                estimateQueryRq.ORTxnQuery.TxnFilter.ORDateRangeFilter.ModifiedDateRangeFilter.FromModifiedDate
                    .SetValue(modifiedAfter.Value, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, QuickBooksInvoiceAgent entity)
        {
            IEstimateAdd estimateAdd = msgsetRequest.AppendEstimateAddRq();

            #region Set Value

            // The add request is appended first and then filled in place.
            VariableAddToSaveMsgSet(estimateAdd, entity);

            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem,
            QuickBooksInvoiceAgent entity)
        {
            // existItem must be the IEstimateRet read from QuickBooks, as ConvertResponseToQbBase
            // returns; any other type stops the update with an exception.
            if (!(existItem is IEstimateRet estimateRet))
                throw new Exception("Type Error of Need Update Estiamte.");
            IEstimateMod estimateMod = msgsetRequest.AppendEstimateModRq();

            #region Identification Information

            // TxnID and EditSequence are copied from the fetched estimate, and QuickBooks rejects
            // a modify whose EditSequence is stale, so existItem must be read just before this
            // call.
            estimateMod.TxnID.SetValue(estimateRet.TxnID.GetValue());
            estimateMod.EditSequence.SetValue(estimateRet.EditSequence.GetValue());

            #endregion

            #region Set Value

            VariableAddToUpdateMsgSet(estimateMod, entity);

            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            // Estimates cannot be deleted through this service; any delete request throws.
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IList<QuickBooksInvoiceAgent> ConvertResponse(ENResponseType responseType,
            IResponse response,
            QuickBooksInvoiceAgent original = null)
        {
            // Only query, add and modify responses are handled; any other type falls through to
            // the NotSupportedException at the end.
            switch (responseType)
            {
                case ENResponseType.rtEstimateQueryRs:
                {
                    IList<QuickBooksInvoiceAgent> envelopeList = new List<QuickBooksInvoiceAgent>();
                    // A query answers with a list; null entries are skipped rather than turned
                    // into empty agents.
                    IEstimateRetList estimateRetList = (IEstimateRetList) response.Detail;
                    for (int index = 0; index < estimateRetList.Count; index++)
                    {
                        IEstimateRet estimateRet = estimateRetList.GetAt(index);
                        if (estimateRet == null)
                            continue;
                        var envelope = ConvertEstimate(estimateRet);
                        envelopeList.Add(envelope);
                    }

                    return envelopeList;
                }
                case ENResponseType.rtEstimateAddRs:
                case ENResponseType.rtEstimateModRs:
                {
                    IList<QuickBooksInvoiceAgent> headerList = new List<QuickBooksInvoiceAgent>();
                    // Add and modify answer with a single estimate; a null Detail gives an empty
                    // list instead of an error.
                    IEstimateRet estimateRet = (IEstimateRet) response.Detail;

                    if (estimateRet != null)
                    {
                        var header = ConvertEstimate(estimateRet);
                        headerList.Add(header);
                    }

                    return headerList;
                }
            }

            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IList<QuickBooksInvoiceHeader> ConvertResponseToHeader(ENResponseType responseType,
            IResponse response)
        {
            switch (responseType)
            {
                case ENResponseType.rtEstimateQueryRs:
                {
                    // Headers carry only ID, number, type and modified time, which is enough to
                    // detect changes without converting lines, terms or addresses.
                    IList<QuickBooksInvoiceHeader> headerList = new List<QuickBooksInvoiceHeader>();
                    IEstimateRetList estimateRetList = (IEstimateRetList) response.Detail;
                    for (int index = 0; index < estimateRetList.Count; index++)
                    {
                        IEstimateRet estimateRet = estimateRetList.GetAt(index);
                        if (estimateRet == null)
                            continue;
                        var header = new QuickBooksInvoiceHeader();
                        header.Id = estimateRet.TxnID.GetValue();
                        header.InvoiceNumber = estimateRet.RefNumber.GetValue();
                        header.InvoiceType = InvoiceType.Estimate;
                        header.LastUpdate =
                            estimateRet.TimeModified.GetValue().ToUniversalTime();
                        headerList.Add(header);
                    }

                    return headerList;
                }
            }

            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IList<IQBBase> ConvertResponseToQbBase(ENResponseType responseType, IResponse response)
        {
            switch (responseType)
            {
                case ENResponseType.rtEstimateQueryRs:
                {
                    // Returns the SDK objects themselves, unconverted, in the form
                    // InitRequestUpdateMsgSet expects for existItem.
                    IList<IQBBase> envelopeList = new List<IQBBase>();
                    IEstimateRetList estimateRetList = (IEstimateRetList) response.Detail;
                    for (int index = 0; index < estimateRetList.Count; index++)
                    {
                        IEstimateRet estimateRet = estimateRetList.GetAt(index);
                        if (estimateRet == null)
                            continue;
                        envelopeList.Add(estimateRet);
                    }

                    return envelopeList;
                }
            }

            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private QuickBooksInvoiceAgent ConvertEstimate(IEstimateRet estimateRet)
        {
            var estimate = new QuickBooksInvoiceAgent();
            estimate.InvoiceType = InvoiceType.Estimate;
            estimate.Id = estimateRet.TxnID.GetValue();
            estimate.CreatedOn = estimateRet.TimeCreated.GetValue().ToUniversalTime();
            estimate.ModifiedOn = estimateRet.TimeModified.GetValue().ToUniversalTime();
            estimate.InvoiceNumber = estimateRet.RefNumber.GetValue();
            estimate.Date = estimateRet.TxnDate.GetValue();
            estimate.DueDate = estimateRet.DueDate.GetValue();
            // Total is the subtotal plus sales tax, added as doubles and then cast, e.g. 100.00 +
            // 8.25 gives 108.25.
            estimate.Total = (decimal) ((estimateRet.Subtotal.GetValue()) + (estimateRet.SalesTaxTotal.GetValue()));
            estimate.ContactId = estimateRet.CustomerRef.ListID.GetValue();
            estimate.Name = estimateRet.CustomerRef.FullName.GetValue();

            estimate.Line = new List<QuickBooksLineAgent>();
            if (estimateRet.OREstimateLineRetList != null)
            {
                for (var i = 0; i < estimateRet.OREstimateLineRetList.Count; i++)
                {
                    var lineRetRet = estimateRet.OREstimateLineRetList.GetAt(i);
                    // An OREstimateLineRet holds either a plain line or a group; entries without
                    // EstimateLineRet, such as groups, are dropped.
                    if (lineRetRet?.EstimateLineRet == null)
                        continue;
                    var line = new QuickBooksLineAgent();
                    // The line's Id is the item's ListID, not the transaction line ID, so line
                    // identity is not kept across a later update.
                    line.Id = lineRetRet.EstimateLineRet.ItemRef.ListID.GetValue();
                    line.Name = GetStringValue(lineRetRet.EstimateLineRet.ItemRef.FullName);
                    line.Description = GetStringValue(lineRetRet.EstimateLineRet.Desc);
                    line.TaxCodeName = GetStringValue(lineRetRet.EstimateLineRet.SalesTaxCodeRef.FullName);
                    line.TaxCodeId = lineRetRet.EstimateLineRet.SalesTaxCodeRef.ListID.GetValue();
                    // A line with no quantity counts as one unit, and one with no plain rate gets
                    // price 0; for example a line with rate 12.5 and no quantity becomes Quantity
                    // 1, Price 12.5.
                    if (lineRetRet.EstimateLineRet.Quantity == null)
                    {
                        line.Quantity = decimal.One;
                    }
                    else
                    {
                        line.Quantity = (decimal) lineRetRet.EstimateLineRet.Quantity.GetValue();
                    }

                    if (lineRetRet.EstimateLineRet.ORRate?.Rate == null)
                    {
                        line.Price = (decimal) 0.00;
                    }
                    else
                    {
                        line.Price = (decimal) lineRetRet.EstimateLineRet.ORRate.Rate.GetValue();
                    }

                    estimate.Line.Add(line);
                }
            }

            //ouput term name
            if (estimateRet.TermsRef != null)
            {
                var termId = estimateRet.TermsRef.ListID.GetValue();
                // Blocks on the async lookup, so each estimate with terms costs one synchronous
                // call to the terms service during conversion.
                var result = _termsService.GetQbBase(termId).GetAwaiter().GetResult();
                // TermName is set only when the lookup returns an IORTermsRet; otherwise both term
                // fields stay unset.
                if (result is IORTermsRet orTermRet)
                {
                    estimate.TermName = GetStringValue(estimateRet.TermsRef.FullName);
                    // Only standard terms carry StdDueDays; other terms leave TermDueDay unset.
                    if (orTermRet.StandardTermsRet?.StdDueDays != null)
                        estimate.TermDueDay = orTermRet.StandardTermsRet.StdDueDays.GetValue();
                }
            }

            if (estimateRet.CurrencyRef != null)
            {
                // Only the currency's full name is kept, not its ListID.
                estimate.Currency = GetStringValue(estimateRet.CurrencyRef.FullName);
            }

            if (estimateRet.BillAddress != null)
            {
                estimate.BillAddrLine1 = GetStringValue(estimateRet.BillAddress.Addr1);
                estimate.BillAddrLine2 = GetStringValue(estimateRet.BillAddress.Addr2);
                estimate.BillAddrLine3 = GetStringValue(estimateRet.BillAddress.Addr3);
                estimate.BillAddrLine4 = GetStringValue(estimateRet.BillAddress.Addr4);
                estimate.BillAddrLine5 = GetStringValue(estimateRet.BillAddress.Addr5);
                estimate.BillAddrCity = GetStringValue(estimateRet.BillAddress.City);
                estimate.BillAddrCountry = GetStringValue(estimateRet.BillAddress.Country);
                // QuickBooks State maps onto the agent's CountrySubDivisionCode, in both
                // directions.
                estimate.BillAddrCountrySubDivisionCode = GetStringValue(estimateRet.BillAddress.State);
                estimate.BillAddrPostalCode = GetStringValue(estimateRet.BillAddress.PostalCode);
                estimate.BillAddrNote = GetStringValue(estimateRet.BillAddress.Note);
            }

            if (estimateRet.ShipAddress != null)
            {
                estimate.ShipAddrLine1 = GetStringValue(estimateRet.ShipAddress.Addr1);
                estimate.ShipAddrLine2 = GetStringValue(estimateRet.ShipAddress.Addr2);
                estimate.ShipAddrLine3 = GetStringValue(estimateRet.ShipAddress.Addr3);
                estimate.ShipAddrLine4 = GetStringValue(estimateRet.ShipAddress.Addr4);
                estimate.ShipAddrLine5 = GetStringValue(estimateRet.ShipAddress.Addr5);
                estimate.ShipAddrCity = GetStringValue(estimateRet.ShipAddress.City);
                estimate.ShipAddrCountry = GetStringValue(estimateRet.ShipAddress.Country);
                estimate.ShipAddrCountrySubDivisionCode = GetStringValue(estimateRet.ShipAddress.State);
                estimate.ShipAddrPostalCode = GetStringValue(estimateRet.ShipAddress.PostalCode);
                estimate.ShipAddrNote = GetStringValue(estimateRet.ShipAddress.Note);
            }

            return estimate;
        }

        /// <summary>
        /// Customer and tax codes are referenced by ListID, items and terms by full name, so item
        /// names on the agent must match QuickBooks item names exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VariableAddToSaveMsgSet(IEstimateAdd e, QuickBooksInvoiceAgent m)
        {
            //customer 
            e.CustomerRef.ListID.SetValue(m.ContactId);

            // RefNumber is sent from InvoiceNumber on add only; the modify builder leaves the
            // number and customer as they are.
            e.TxnDate.SetValue(m.Date);
            e.RefNumber.SetValue(m.InvoiceNumber);
            e.BillAddress.Addr1.SetValue(m.BillAddrLine1);
            e.BillAddress.Addr2.SetValue(m.BillAddrLine2);
            e.BillAddress.Addr3.SetValue(m.BillAddrLine3);
            e.BillAddress.Addr4.SetValue(m.BillAddrLine4);
            e.BillAddress.City.SetValue(m.BillAddrCity);
            e.BillAddress.Country.SetValue(m.BillAddrCountry);
            e.BillAddress.State.SetValue(m.BillAddrCountrySubDivisionCode);
            e.BillAddress.PostalCode.SetValue(m.BillAddrPostalCode);
            e.BillAddress.Note.SetValue(m.BillAddrNote);

            e.ShipAddress.Addr1.SetValue(m.ShipAddrLine1);
            e.ShipAddress.Addr2.SetValue(m.ShipAddrLine2);
            e.ShipAddress.Addr3.SetValue(m.ShipAddrLine3);
            e.ShipAddress.Addr4.SetValue(m.ShipAddrLine4);
            e.ShipAddress.City.SetValue(m.ShipAddrCity);
            e.ShipAddress.Country.SetValue(m.ShipAddrCountry);
            e.ShipAddress.State.SetValue(m.ShipAddrCountrySubDivisionCode);
            e.ShipAddress.PostalCode.SetValue(m.ShipAddrPostalCode);
            e.ShipAddress.Note.SetValue(m.ShipAddrNote);

            //terms
            if (!string.IsNullOrWhiteSpace(m.TermName))
            {
                e.TermsRef.FullName.SetValue(m.TermName);
            }

            // m.Line must not be null; the foreach would throw a NullReferenceException.
            foreach (var line in m.Line)
            {
                var lineAdd = e.OREstimateLineAddList.Append();
                lineAdd.EstimateLineAdd.ItemRef.FullName.SetValue(line.Name);
                lineAdd.EstimateLineAdd.Desc.SetValue(line.Description);
                // Quantity and price are cast from decimal to double, as the SDK fields take
                // doubles.
                lineAdd.EstimateLineAdd.Quantity.SetValue((double) line.Quantity);
                lineAdd.EstimateLineAdd.ORRate.Rate.SetValue((double) line.Price);
                lineAdd.EstimateLineAdd.SalesTaxCodeRef.ListID.SetValue(line.TaxCodeId);
            }

            // An empty Line gets one placeholder line of quantity 0 and rate 0, so the request
            // always carries at least one line.
            if (m.Line.Count == 0)
            {
                // The placeholder item is referenced by ListID, unlike the real lines, which use
                // item full names.
                var itemId = _invoiceProductService.FindOrSaveEmptyItem();
                var lineAdd = e.OREstimateLineAddList.Append();
                lineAdd.EstimateLineAdd.ItemRef.ListID.SetValue(itemId);
                lineAdd.EstimateLineAdd.Quantity.SetValue(0);
                lineAdd.EstimateLineAdd.ORRate.Rate.SetValue(0);
            }
        }

        /// <summary>
        /// Unlike the add builder, this sends no customer or reference number, and an empty Line
        /// adds no placeholder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VariableAddToUpdateMsgSet(IEstimateMod e, QuickBooksInvoiceAgent m)
        {
            // IsActive is set to true on every update.
            e.IsActive.SetValue(true);
            e.TxnDate.SetValue(m.Date);
            e.BillAddress.Addr1.SetValue(m.BillAddrLine1);
            e.BillAddress.Addr2.SetValue(m.BillAddrLine2);
            e.BillAddress.Addr3.SetValue(m.BillAddrLine3);
            e.BillAddress.Addr4.SetValue(m.BillAddrLine4);
            e.BillAddress.City.SetValue(m.BillAddrCity);
            e.BillAddress.Country.SetValue(m.BillAddrCountry);
            e.BillAddress.State.SetValue(m.BillAddrCountrySubDivisionCode);
            e.BillAddress.PostalCode.SetValue(m.BillAddrPostalCode);
            e.BillAddress.Note.SetValue(m.BillAddrNote);

            e.ShipAddress.Addr1.SetValue(m.ShipAddrLine1);
            e.ShipAddress.Addr2.SetValue(m.ShipAddrLine2);
            e.ShipAddress.Addr3.SetValue(m.ShipAddrLine3);
            e.ShipAddress.Addr4.SetValue(m.ShipAddrLine4);
            e.ShipAddress.City.SetValue(m.ShipAddrCity);
            e.ShipAddress.Country.SetValue(m.ShipAddrCountry);
            e.ShipAddress.State.SetValue(m.ShipAddrCountrySubDivisionCode);
            e.ShipAddress.PostalCode.SetValue(m.ShipAddrPostalCode);
            e.ShipAddress.Note.SetValue(m.ShipAddrNote);

            //terms
            if (!string.IsNullOrWhiteSpace(m.TermName))
            {
                e.TermsRef.FullName.SetValue(m.TermName);
            }

            foreach (var line in m.Line)
            {
                var lineMod = e.OREstimateLineModList.Append();
                // A TxnLineID of "-1" asks QuickBooks to add the line as new, so every line is
                // sent fresh rather than matched to an existing one.
                lineMod.EstimateLineMod.TxnLineID.SetValue("-1");
                lineMod.EstimateLineMod.ItemRef.FullName.SetValue(line.Name);
                lineMod.EstimateLineMod.Desc.SetValue(line.Description);
                lineMod.EstimateLineMod.Quantity.SetValue((double) line.Quantity);
                lineMod.EstimateLineMod.ORRate.Rate.SetValue((double) line.Price);
                // Tax code is sent on modified lines only when given.
                if (!string.IsNullOrWhiteSpace(line.TaxCodeId))
                    lineMod.EstimateLineMod.SalesTaxCodeRef.ListID.SetValue(line.TaxCodeId);
            }
        }
    }
}
