/*
 * Declares managed views of QBFC13 COM interfaces for querying invoices and items, reading invoice
 * results and line details, and modifying non-inventory items. Each interface carries ComImport
 * and a Guid so the runtime binds it to the library's existing COM type. Each member carries a
 * DispId that names the dispatch member it maps to. Request objects expose their settings only as
 * getter properties that return further COM objects, so a caller fills a request by reaching
 * through those objects. Result lists are read by pairing Count with GetAt.
 */
using System;
using QBFC13Lib;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QBFC13Lib
{
    /// <summary>
    /// These are COM interop type declarations: a matching Guid lets the
    /// runtime treat them as the same COM type as the QBFC13 library's, so the Guid must stay
    /// identical to the library's interface ID.
    /// </summary>
    [ComImport]
    [Guid("DF330224-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IInvoiceQuery : IQBBase
    {
        /// <summary>
        /// Only a getter is declared, so any filter choice has to go through the returned object
        /// rather than by assigning this property.
        /// </summary>
        [DispId(7)]
        IORInvoiceQuery ORInvoiceQuery
        {
            // InternalCall tells the runtime that no managed body exists and the call goes to the
            // COM object. MarshalAs Interface hands the result back as an interface pointer
            // wrapped for managed use.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(7)]
            get;
        }

        [DispId(8)]
        IQBBoolType IncludeLineItems
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(8)]
            get;
        }

        [DispId(9)]
        IQBBoolType IncludeLinkedTxns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(9)]
            get;
        }

        /// <summary>
        /// The element list comes back as a list object, so entries are added through that object
        /// rather than by assigning an array.
        /// </summary>
        [DispId(10)]
        IBSTRList IncludeRetElementList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(10)]
            get;
        }

        [DispId(11)]
        IGUIDList OwnerIDList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(11)]
            get;
        }
    }

    /// <summary>
    /// Result side of the invoice query: Count and GetAt together let a caller read each returned
    /// invoice in turn.
    /// </summary>
    [ComImport]
    [Guid("DF331055-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IInvoiceRetList : IQBBase
    {
        /// <summary>
        /// Returns one invoice as an interface, marshalled the same way as the properties; the
        /// valid index range is decided by the library, not by this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        IInvoiceRet GetAt(int index);

        [DispId(5)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
    }

    /// <summary>
    /// Modification request for a non-inventory item, exposing ListID and EditSequence next to the
    /// fields being changed; as with the queries, every member is a getter returning a COM object.
    /// </summary>
    [ComImport]
    [Guid("DF330895-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IItemNonInventoryMod : IQBBase
    {
        [DispId(4)]
        IQBIDType ListID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        IQBStringType EditSequence
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        IQBStringType Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(6)]
            get;
        }

        [DispId(16)]
        IORSalesPurchaseMod ORSalesPurchaseMod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(16)]
            get;
        }
    }

    [ComImport]
    [Guid("DF330158-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IItemNonInventoryQuery : IQBBase
    {
        [DispId(7)]
        IORListQueryWithOwnerIDAndClass ORListQueryWithOwnerIDAndClass
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(7)]
            get;
        }
    }

    [ComImport]
    [Guid("DF331165-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IItemNonInventoryRetList : IQBBase
    {
        /// <summary>
        /// Same members as the invoice list with the attributes in another order, which has no
        /// effect on how the member binds.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IItemNonInventoryRet GetAt(int index);

        [DispId(5)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
    }

    [ComImport]
    [Guid("DF330172-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IItemQuery : IQBBase
    {
        [DispId(7)]
        IORListQuery ORListQuery
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(7)]
            get;
        }
    }

    /// <summary>
    /// Read side of one invoice line: each field comes back as a typed COM wrapper rather than a
    /// plain value, so its content is read through that wrapper.
    /// </summary>
    [ComImport]
    [Guid("DF330689-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IInvoiceLineRet : IQBBase
    {
        [DispId(5)]
        IQBBaseRef ItemRef
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        IQBStringType Desc
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        IQBQuanType Quantity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(7)]
            get;
        }

        [DispId(10)]
        IORRate ORRate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(10)]
            get;
        }

        [DispId(18)]
        IQBBaseRef SalesTaxCodeRef
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(18)]
            get;
        }
    }
}
