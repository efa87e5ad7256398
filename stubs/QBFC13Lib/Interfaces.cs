// Stand-in for the QuickBooks SDK (QBFC13Lib): the interfaces and enumerations that the agent's
// code calls and does not declare itself, with only the members it calls. QBNode answers for all.
using System;

namespace QBFC13Lib
{
    /// <summary>
    /// These are plain .NET interfaces with no COM interop attributes, so any class can implement
    /// them. The SDK's interfaces are COM types imported from its type library.
    /// </summary>
    public interface IQBBase { }
    public interface IBasicPropertyType : IQBBase { }
    public interface IQBStringType : IBasicPropertyType { void SetValue(string val); string GetValue(); }
    public interface IQBIDType : IBasicPropertyType { void SetValue(string val); string GetValue(); }
    public interface IQBGUIDType : IBasicPropertyType { void SetValue(string val); string GetValue(); }
    public interface IQBPriceType : IBasicPropertyType { void SetValue(double val); double GetValue(); }
    public interface IQBQuanType : IBasicPropertyType { void SetValue(double val); double GetValue(); }
    public interface IQBIntType : IBasicPropertyType { void SetValue(int val); int GetValue(); }
    public interface IQBENResponseTypeType : IBasicPropertyType { ENResponseType GetValue(); }
    public interface IQBENTxnTypeType : IBasicPropertyType { ENTxnType GetValue(); }
    public interface IGUIDList : IQBBase { void Add(string addValue); }

    public interface IQBSessionManager
    {
        IMsgSetRequest CreateMsgSetRequest(string Country, short qbXMLMajorVersion, short qbXMLMinorVersion);
        void OpenConnection(string appID, string appName);
        void BeginSession(string qbFile, ENOpenMode openMode);
        IMsgSetResponse DoRequests(IMsgSetRequest request);
        void EndSession();
        void CloseConnection();
    }

    public interface IMsgSetRequest : IQBBase
    {
        IAttributesRqSet Attributes { get; }
        ICustomerQuery AppendCustomerQueryRq();
        ICustomerAdd AppendCustomerAddRq();
        ICustomerMod AppendCustomerModRq();
        IInvoiceQuery AppendInvoiceQueryRq();
        IInvoiceAdd AppendInvoiceAddRq();
        IInvoiceMod AppendInvoiceModRq();
        IEstimateQuery AppendEstimateQueryRq();
        IEstimateAdd AppendEstimateAddRq();
        IEstimateMod AppendEstimateModRq();
        IReceivePaymentQuery AppendReceivePaymentQueryRq();
        IReceivePaymentAdd AppendReceivePaymentAddRq();
        IReceivePaymentMod AppendReceivePaymentModRq();
        IItemServiceQuery AppendItemServiceQueryRq();
        IItemServiceAdd AppendItemServiceAddRq();
        IItemServiceMod AppendItemServiceModRq();
        IItemNonInventoryQuery AppendItemNonInventoryQueryRq();
        IItemNonInventoryMod AppendItemNonInventoryModRq();
        IItemQuery AppendItemQueryRq();
        IAccountQuery AppendAccountQueryRq();
        IAccountAdd AppendAccountAddRq();
        ISalesTaxCodeQuery AppendSalesTaxCodeQueryRq();
        ISalesTaxCodeAdd AppendSalesTaxCodeAddRq();
        ITermsQuery AppendTermsQueryRq();
        IDataExtAdd AppendDataExtAddRq();
        IDataExtMod AppendDataExtModRq();
        IDataExtDel AppendDataExtDelRq();
        IListDel AppendListDelRq();
    }

    public interface IMsgSetResponse : IQBBase { IResponseList ResponseList { get; } string ToXMLString(); }
    public interface IResponseList : IQBBase { int Count { get; } IResponse GetAt(int index); }
    public interface IResponse : IQBBase
    {
        int StatusCode { get; }
        string StatusSeverity { get; }
        string StatusMessage { get; }
        IQBBase Detail { get; }
        IQBENResponseTypeType Type { get; }
    }

    public interface IAddress : IQBBase
    {
        IQBStringType Addr1 { get; } IQBStringType Addr2 { get; } IQBStringType Addr3 { get; }
        IQBStringType Addr4 { get; } IQBStringType Addr5 { get; } IQBStringType City { get; }
        IQBStringType State { get; } IQBStringType PostalCode { get; } IQBStringType Country { get; }
        IQBStringType Note { get; }
    }

    public interface ICustomerQuery : IQBBase
    {
        IORCustomerListQuery ORCustomerListQuery { get; }
        IBSTRList IncludeRetElementList { get; }
        IGUIDList OwnerIDList { get; }
    }
    public interface IORCustomerListQuery : IQBBase { IBSTRList ListIDList { get; } ICustomerListFilter CustomerListFilter { get; } }

    public interface ICustomerAdd : IQBBase
    {
        IQBStringType Name { get; } IQBBoolType IsActive { get; } IQBBaseRef ParentRef { get; }
        IQBStringType CompanyName { get; } IQBStringType Salutation { get; } IQBStringType FirstName { get; }
        IQBStringType MiddleName { get; } IQBStringType LastName { get; } IQBStringType Suffix { get; }
        IQBStringType JobTitle { get; } IAddress BillAddress { get; } IAddress ShipAddress { get; }
        IQBStringType Phone { get; } IQBStringType AltPhone { get; } IQBStringType Fax { get; }
        IQBStringType Mobile { get; }
        IQBStringType Email { get; } IQBStringType Contact { get; } IQBStringType AltContact { get; }
        IQBStringType Notes { get; } IQBStringType JobDesc { get; } IQBDateType JobStartDate { get; }
        IQBDateType JobProjectedEndDate { get; } IQBDateType JobEndDate { get; }
    }

    public interface ICustomerMod : IQBBase
    {
        IQBIDType ListID { get; } IQBStringType EditSequence { get; }
        IQBStringType Name { get; } IQBBoolType IsActive { get; } IQBBaseRef ParentRef { get; }
        IQBStringType CompanyName { get; } IQBStringType Salutation { get; } IQBStringType FirstName { get; }
        IQBStringType MiddleName { get; } IQBStringType LastName { get; } IQBStringType Suffix { get; }
        IQBStringType JobTitle { get; } IAddress BillAddress { get; } IAddress ShipAddress { get; }
        IQBStringType Phone { get; } IQBStringType AltPhone { get; } IQBStringType Fax { get; }
        IQBStringType Mobile { get; }
        IQBStringType Email { get; } IQBStringType Contact { get; } IQBStringType AltContact { get; }
        IQBStringType Notes { get; } IQBStringType JobDesc { get; } IQBDateType JobStartDate { get; }
        IQBDateType JobProjectedEndDate { get; } IQBDateType JobEndDate { get; }
    }

    public interface ICustomerRet : IQBBase
    {
        IQBIDType ListID { get; } IQBDateTimeType TimeCreated { get; } IQBDateTimeType TimeModified { get; }
        IQBStringType EditSequence { get; } IQBStringType Name { get; } IQBStringType FullName { get; }
        IQBBoolType IsActive { get; } IQBBaseRef ParentRef { get; } IQBIntType Sublevel { get; }
        IQBStringType CompanyName { get; } IQBStringType Salutation { get; } IQBStringType FirstName { get; }
        IQBStringType MiddleName { get; } IQBStringType LastName { get; } IQBStringType Suffix { get; }
        IQBStringType JobTitle { get; } IAddress BillAddress { get; } IAddress ShipAddress { get; }
        IQBStringType Phone { get; } IQBStringType AltPhone { get; } IQBStringType Fax { get; }
        IQBStringType Email { get; } IQBStringType Contact { get; } IQBStringType AltContact { get; }
        IQBStringType Mobile { get; } IQBStringType Notes { get; } IQBStringType JobDesc { get; }
        IQBDateType JobStartDate { get; } IQBDateType JobProjectedEndDate { get; } IQBDateType JobEndDate { get; }
        IDataExtRetList DataExtRetList { get; }
    }
    public interface ICustomerRetList : IQBBase { int Count { get; } ICustomerRet GetAt(int index); }

    public interface IInvoiceFilter : IQBBase { IORDateRangeFilter ORDateRangeFilter { get; } }
    public interface IORDateRangeFilter : IQBBase { IModifiedDateRangeFilter ModifiedDateRangeFilter { get; } }
    public interface IModifiedDateRangeFilter : IQBBase { IQBDateTimeType FromModifiedDate { get; } }
    public interface IListFilter : IQBBase { IQBDateTimeType FromModifiedDate { get; } }
    public interface IListWithClassFilter : IQBBase { IQBDateTimeType FromModifiedDate { get; } }

    public interface IInvoiceAdd : IQBBase
    {
        IQBBaseRef CustomerRef { get; } IQBDateType TxnDate { get; } IQBStringType RefNumber { get; }
        IAddress BillAddress { get; } IAddress ShipAddress { get; } IQBBaseRef TermsRef { get; }
        IQBDateType DueDate { get; } IORInvoiceLineAddList ORInvoiceLineAddList { get; }
    }
    public interface IInvoiceLineAdd : IQBBase
    {
        IQBBaseRef ItemRef { get; } IQBStringType Desc { get; } IQBQuanType Quantity { get; }
        IORRatePriceLevel ORRatePriceLevel { get; } IQBBaseRef SalesTaxCodeRef { get; } IQBStringType defMacro { get; }
    }
    public interface IInvoiceMod : IQBBase
    {
        IQBIDType TxnID { get; } IQBStringType EditSequence { get; } IQBDateType TxnDate { get; }
        IAddress BillAddress { get; } IAddress ShipAddress { get; } IQBBaseRef TermsRef { get; }
        IQBDateType DueDate { get; } IORInvoiceLineModList ORInvoiceLineModList { get; }
    }
    public interface IInvoiceLineMod : IQBBase
    {
        IQBIDType TxnLineID { get; } IQBBaseRef ItemRef { get; } IQBStringType Desc { get; } IQBQuanType Quantity { get; }
        IORRatePriceLevel ORRatePriceLevel { get; } IQBBaseRef SalesTaxCodeRef { get; }
    }
    public interface IInvoiceRet : IQBBase
    {
        IQBIDType TxnID { get; } IQBDateTimeType TimeCreated { get; } IQBDateTimeType TimeModified { get; }
        IQBStringType EditSequence { get; } IQBBaseRef CustomerRef { get; } IQBDateType TxnDate { get; }
        IQBStringType RefNumber { get; } IAddress BillAddress { get; } IAddress ShipAddress { get; }
        IQBBaseRef TermsRef { get; } IQBDateType DueDate { get; } IQBAmountType Subtotal { get; }
        IQBAmountType SalesTaxTotal { get; } IQBBaseRef CurrencyRef { get; } ILinkedTxnList LinkedTxnList { get; }
        IORInvoiceLineRetList ORInvoiceLineRetList { get; } IDataExtRetList DataExtRetList { get; }
    }
    public interface ILinkedTxnList : IQBBase { int Count { get; } ILinkedTxn GetAt(int index); }
    public interface ILinkedTxn : IQBBase { IQBIDType TxnID { get; } IQBENTxnTypeType TxnType { get; } }

    public interface IEstimateQuery : IQBBase { IORTxnQuery ORTxnQuery { get; } IQBBoolType IncludeLineItems { get; } }
    public interface IEstimateAdd : IQBBase
    {
        IQBBaseRef CustomerRef { get; } IQBDateType TxnDate { get; } IQBStringType RefNumber { get; }
        IAddress BillAddress { get; } IAddress ShipAddress { get; } IQBBaseRef TermsRef { get; }
        IOREstimateLineAddList OREstimateLineAddList { get; }
    }
    public interface IOREstimateLineAddList : IQBBase { IOREstimateLineAdd Append(); }
    public interface IOREstimateLineAdd : IQBBase { IEstimateLineAdd EstimateLineAdd { get; } }
    public interface IEstimateLineAdd : IQBBase
    {
        IQBBaseRef ItemRef { get; } IQBStringType Desc { get; } IQBQuanType Quantity { get; }
        IORRate ORRate { get; } IQBBaseRef SalesTaxCodeRef { get; }
    }
    public interface IEstimateMod : IQBBase
    {
        IQBIDType TxnID { get; } IQBStringType EditSequence { get; } IQBBoolType IsActive { get; }
        IQBDateType TxnDate { get; } IAddress BillAddress { get; } IAddress ShipAddress { get; }
        IQBBaseRef TermsRef { get; } IOREstimateLineModList OREstimateLineModList { get; }
    }
    public interface IEstimateLineMod : IQBBase
    {
        IQBIDType TxnLineID { get; } IQBBaseRef ItemRef { get; } IQBStringType Desc { get; } IQBQuanType Quantity { get; }
        IORRate ORRate { get; } IQBBaseRef SalesTaxCodeRef { get; }
    }
    public interface IEstimateRet : IQBBase
    {
        IQBIDType TxnID { get; } IQBDateTimeType TimeCreated { get; } IQBDateTimeType TimeModified { get; }
        IQBStringType EditSequence { get; } IQBBaseRef CustomerRef { get; } IQBDateType TxnDate { get; }
        IQBStringType RefNumber { get; } IAddress BillAddress { get; } IAddress ShipAddress { get; }
        IQBBaseRef TermsRef { get; } IQBDateType DueDate { get; } IQBAmountType Subtotal { get; }
        IQBAmountType SalesTaxTotal { get; } IQBBaseRef CurrencyRef { get; }
        IOREstimateLineRetList OREstimateLineRetList { get; }
    }
    public interface IEstimateLineRet : IQBBase
    {
        IQBBaseRef ItemRef { get; } IQBStringType Desc { get; } IQBQuanType Quantity { get; }
        IORRate ORRate { get; } IQBBaseRef SalesTaxCodeRef { get; }
    }
    public interface IEstimateRetList : IQBBase { int Count { get; } IEstimateRet GetAt(int index); }

    public interface IReceivePaymentQuery : IQBBase { IORTxnQuery ORTxnQuery { get; } IQBBoolType IncludeLineItems { get; } }
    public interface IReceivePaymentAdd : IQBBase
    {
        IQBBaseRef CustomerRef { get; } IQBDateType TxnDate { get; } IQBAmountType TotalAmount { get; }
        IQBBaseRef PaymentMethodRef { get; } IORApplyPayment ORApplyPayment { get; }
    }
    public interface IORApplyPayment : IQBBase { IAppliedToTxnAddList AppliedToTxnAddList { get; } }
    public interface IReceivePaymentMod : IQBBase
    {
        IQBIDType TxnID { get; } IQBStringType EditSequence { get; } IQBDateType TxnDate { get; }
        IQBAmountType TotalAmount { get; } IQBBaseRef PaymentMethodRef { get; } IAppliedToTxnModList AppliedToTxnModList { get; }
    }
    public interface IReceivePaymentRet : IQBBase
    {
        IQBIDType TxnID { get; } IQBDateTimeType TimeCreated { get; } IQBDateTimeType TimeModified { get; }
        IQBStringType EditSequence { get; } IQBDateType TxnDate { get; } IQBAmountType TotalAmount { get; }
        IQBBaseRef PaymentMethodRef { get; }
    }
    public interface IReceivePaymentRetList : IQBBase { int Count { get; } IReceivePaymentRet GetAt(int index); }

    public interface IItemServiceQuery : IQBBase { IORListQueryWithOwnerIDAndClass ORListQueryWithOwnerIDAndClass { get; } }
    public interface IItemServiceAdd : IQBBase
    {
        IQBStringType Name { get; } IQBBoolType IsActive { get; } IQBBaseRef SalesTaxCodeRef { get; }
        IORSalesPurchase ORSalesPurchase { get; }
    }
    public interface IItemServiceMod : IQBBase
    {
        IQBIDType ListID { get; } IQBStringType EditSequence { get; } IQBStringType Name { get; }
        IORSalesPurchaseMod ORSalesPurchaseMod { get; }
    }
    public interface ISalesOrPurchase : IQBBase { IQBStringType Desc { get; } IORPrice ORPrice { get; } IQBBaseRef AccountRef { get; } }
    public interface ISalesOrPurchaseMod : IQBBase { IQBStringType Desc { get; } IORPrice ORPrice { get; } }
    public interface IItemServiceRet : IQBBase
    {
        IQBIDType ListID { get; } IQBDateTimeType TimeCreated { get; } IQBDateTimeType TimeModified { get; }
        IQBStringType EditSequence { get; } IQBStringType Name { get; } IORSalesPurchase ORSalesPurchase { get; }
    }
    public interface IItemServiceRetList : IQBBase { int Count { get; } IItemServiceRet GetAt(int index); }
    public interface IItemNonInventoryRet : IQBBase
    {
        IQBIDType ListID { get; } IQBDateTimeType TimeCreated { get; } IQBDateTimeType TimeModified { get; }
        IQBStringType EditSequence { get; } IQBStringType Name { get; } IORSalesPurchase ORSalesPurchase { get; }
    }

    public interface IAccountQuery : IQBBase { }
    public interface IAccountRet : IQBBase
    {
        IQBIDType ListID { get; } IQBDateTimeType TimeCreated { get; } IQBDateTimeType TimeModified { get; }
        IQBStringType Name { get; } IQBBoolType IsActive { get; } IQBStringType Desc { get; }
    }

    public interface ISalesTaxCodeQuery : IQBBase { IORListQuery ORListQuery { get; } }
    public interface ISalesTaxCodeAdd : IQBBase { IQBStringType Name { get; } IQBBoolType IsActive { get; } IQBBoolType IsTaxable { get; } }
    public interface ISalesTaxCodeRet : IQBBase
    {
        IQBIDType ListID { get; } IQBDateTimeType TimeCreated { get; } IQBDateTimeType TimeModified { get; }
        IQBStringType Name { get; } IQBBoolType IsActive { get; } IQBBoolType IsTaxable { get; } IQBStringType Desc { get; }
    }
    public interface ISalesTaxCodeRetList : IQBBase { int Count { get; } ISalesTaxCodeRet GetAt(int index); }

    public interface IListDataExt : IQBBase { IQBENListDataExtTypeType ListDataExtType { get; } IQBBaseRef ListObjRef { get; } }
    public interface IDataExtAdd : IQBBase
    {
        IQBGUIDType OwnerID { get; } IQBStringType DataExtName { get; } IORListTxnWithMacro ORListTxnWithMacro { get; }
        IQBStringType DataExtValue { get; }
    }
    public interface IDataExtMod : IQBBase
    {
        IQBGUIDType OwnerID { get; } IQBStringType DataExtName { get; } IORListTxn ORListTxn { get; }
        IQBStringType DataExtValue { get; }
    }
    public interface IDataExtDel : IQBBase { IQBGUIDType OwnerID { get; } IQBStringType DataExtName { get; } IORListTxn ORListTxn { get; } }
    public interface IDataExtRet : IQBBase { IQBStringType DataExtName { get; } IQBStringType DataExtValue { get; } }
    public interface IDataExtRetList : IQBBase { int Count { get; } IDataExtRet GetAt(int index); }

    public interface IListDel : IQBBase { IQBENListDelTypeType ListDelType { get; } IQBIDType ListID { get; } }
    public interface IListDelRet : IQBBase { IQBIDType ListID { get; } }

    public enum ENOpenMode { omDontCare = 2 }
    public enum ENRqOnError { roeStop = 0, roeContinue = 1 }
    public enum ENAccountType { atIncome }
    public enum ENListDelType { ldtCustomer, ldtItemNonInventory, ldtItemService }
    public enum ENListDataExtType { ldetCustomer }
    public enum ENTxnDataExtType { tdetInvoice }
    public enum ENOtherDataExtType { odetCompany }
    public enum ENTxnType { ttReceivePayment }
    public enum ENORItemRet { orirItemServiceRet, orirItemNonInventoryRet }
    /// <summary>
    /// Each member here takes the number of its place in this list, counting from 0, since none is
    /// given a value. In the QuickBooks SDK, members of its enumerations are numbered in that
    /// library's own order, which is not this order. Only the names, and not the numbers, should be
    /// relied on to match.
    /// </summary>
    public enum ENResponseType
    {
        rtCustomerQueryRs, rtCustomerAddRs, rtCustomerModRs, rtInvoiceQueryRs, rtInvoiceAddRs, rtInvoiceModRs,
        rtEstimateQueryRs, rtEstimateAddRs, rtEstimateModRs, rtReceivePaymentQueryRs, rtReceivePaymentAddRs,
        rtReceivePaymentModRs, rtItemServiceQueryRs, rtItemServiceAddRs, rtItemServiceModRs,
        rtItemNonInventoryQueryRs, rtItemNonInventoryModRs, rtItemQueryRs, rtAccountQueryRs, rtAccountAddRs,
        rtSalesTaxCodeQueryRs, rtSalesTaxCodeAddRs, rtTermsQueryRs, rtDataExtAddRs, rtDataExtModRs,
        rtDataExtDelRs, rtListDelRs
    }
}
