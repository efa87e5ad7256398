namespace QBFC13Lib {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The interface that represents a list of Account query return objects.
    /// </summary>
    [ComImport()]
    [Guid("DF331135-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IAccountRetList : IQBBase {

        /// <summary>
        /// IAccountRetList.GetAt method.
        /// </summary>
        /// <param name="index">The index parameter. </param>
        /// <returns>The method result.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAccountRet GetAt(int index);

        /// <summary>Property getter</summary>
        [DispId(5)]
        int Count {
            // Each accessor repeats its property's DispId because COM resolves a late-bound call
            // on the accessor, not on the property, so the two numbers must always match.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
    }

    /// <summary>
    /// The interface that represents an account to add to QuickBooks.
    /// </summary>
    [ComImport()]
    [Guid("DF330865-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IAccountAdd : IQBBase {

        /// <summary>
        /// IAccountAdd.Name property.
        /// </summary>
        [DispId(4)]
        IQBStringType Name {
            // Every IAccountAdd property is get-only. A caller fills a field by obtaining the
            // typed wrapper returned here and setting its value through that wrapper, not by
            // assigning the property.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IAccountAdd.IsActive property.
        /// </summary>
        [DispId(5)]
        IQBBoolType IsActive {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IAccountAdd.AccountType property.
        /// </summary>
        [DispId(7)]
        IQBENAccountTypeType AccountType {
            // DispIds 6, 8, 9 and 10 are absent from this interface, so the numbers follow the COM
            // type library, not the order shown. New members must reuse the library's ids and not
            // the next free number.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IAccountAdd.Desc property.
        /// </summary>
        [DispId(11)]
        IQBStringType Desc {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// The interface that represents one AppliedToTxnAdd to add to QuickBooks.
    /// </summary>
    [ComImport()]
    [Guid("DF330924-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IAppliedToTxnAdd : IQBBase {

        /// <summary>
        /// IAppliedToTxnAdd.TxnID property.
        /// </summary>
        [DispId(4)]
        IQBIDType TxnID {
            // TxnID and PaymentAmount use DispIds 4 and 5 on both the Add and Mod interfaces. The
            // two types are still distinct COM interfaces with different Guids and cannot be cast
            // to each other.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IAppliedToTxnAdd.PaymentAmount property.
        /// </summary>
        [DispId(5)]
        IQBAmountType PaymentAmount {
            // Marshalling the result as an Interface hands back a COM object reference, not a
            // copied value, so later writes through it act on the request element itself.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// The interface that represents a list of added AppliedToTxn objects.
    /// </summary>
    [ComImport()]
    [Guid("DF331084-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IAppliedToTxnAddList : IQBBase {

        /// <summary>
        /// IAppliedToTxnAddList.Append method.
        /// </summary>
        /// <returns>The method result.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(6)]
        IAppliedToTxnAdd Append();
    }

    /// <summary>
    /// The interface that represents one AppliedToTxnMod to add to QuickBooks.
    /// </summary>
    [ComImport()]
    [Guid("DF330503-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IAppliedToTxnMod : IQBBase {

        /// <summary>
        /// IAppliedToTxnMod.TxnID property.
        /// </summary>
        [DispId(4)]
        IQBIDType TxnID {
            // The Mod interface exposes the same two fields as IAppliedToTxnAdd, and both are
            // reached through a typed wrapper in the same way.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IAppliedToTxnMod.PaymentAmount property.
        /// </summary>
        [DispId(5)]
        IQBAmountType PaymentAmount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// The interface that represents a list of added or modified AppliedToTxn objects.
    /// </summary>
    [ComImport()]
    [Guid("DF331028-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IAppliedToTxnModList : IQBBase {

        /// <summary>
        /// IAppliedToTxnModList.Append method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(6)]
        IAppliedToTxnMod Append();
    }

    /// <summary>
    /// The interface that represents a list of BSTR.
    /// </summary>
    [ComImport()]
    [Guid("727A1BF8-1571-4D56-AA0C-CC42BCE87632")]
    public interface IBSTRList : IQBBase {

        /// <summary>
        /// IBSTRList.Add method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Add([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string addValue);
    }

    /// <summary>The interface that represents a query for Customer records.</summary>
    [Guid("DF330119-953C-4813-BAEC-F65DDBBFEB5B")]
    [ComImport()]
    public interface ICustomerListFilter : IQBBase {

        /// <summary>Property getter</summary>
        [DispId(6)]
        IQBDateTimeType FromModifiedDate {
            // FromModifiedDate, like the other wrapper properties, is read-only and returns a
            // date-time wrapper that the caller sets to restrict the Customer query.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>The interface that represents a request element.</summary>
    [Guid("929E580B-3D9F-4252-BE86-511799882B11")]
    [ComImport()]
    public interface IAttributesRqSet {
        /// <summary>Property accessor</summary>
        [DispId(2)]
        ENRqOnError OnError {
            // OnError is the one property here with a setter, and this interface alone does not
            // derive from IQBBase. Its DispId of 2 therefore sits in its own numbering and cannot
            // clash with the members inherited through IQBBase.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            // The value is passed into the COM call by value only, since the parameter is marked
            // In. Whatever the callee does to it is never copied back to the caller.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
    }
}
