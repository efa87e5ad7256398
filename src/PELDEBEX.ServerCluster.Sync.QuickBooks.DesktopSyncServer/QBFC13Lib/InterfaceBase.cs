/*
 * Declares managed views of the SDK's COM interfaces so the sync server can build requests and
 * read responses through them. There is no logic here: every getter and method is InternalCall, so
 * the runtime forwards each call to the underlying COM object. The interfaces form a tree. Wrapper
 * types expose child objects through get-only properties. Add and Mod lists grow through Append,
 * while Ret lists are read with GetAt and Count. Query types expose id lists and filters. Leaf
 * value types are written with SetValue and read with GetValue. A caller walks down that tree to a
 * leaf and sets or reads a value there.
 */
using System;

namespace QBFC13Lib {
    /// <summary>
    /// COM interop type: the runtime matches this interface to the SDK's
    /// by its Guid, so the Guid and the DispIds must stay exactly as registered or calls bind to
    /// the wrong member or fail.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330227-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IOREstimateLineMod : QBFC13Lib.IQBBase {

        /// <summary>
        /// EstimateLineMod has no setter, so the child object can't be replaced: read it and fill
        /// in its fields through the returned interface. The DispId is stated on both the property
        /// and its getter, and the two numbers must stay equal when edited.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IEstimateLineMod EstimateLineMod {
            // The return is marshaled as a COM interface pointer, so the caller receives a runtime
            // callable wrapper around the SDK object that implements IEstimateLineMod.
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Write-side list. Only Append is declared, so entries can be added but not counted or fetched
    /// back through this interface. Keep the element Append returns if its fields still need
    /// setting.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF331042-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IOREstimateLineModList : QBFC13Lib.IQBBase {

        /// <summary>
        /// Append uses DispId 6 here, while the Ret lists use 4 and 5 for GetAt and Count. Take
        /// each id from the SDK's type library rather than inferring it from a neighbouring
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        QBFC13Lib.IOREstimateLineMod Append();
    }

    /// <summary>
    /// Read-side wrapper: IOREstimateLineRetList.GetAt hands back this type, and the line's data is
    /// reached through EstimateLineRet.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330425-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IOREstimateLineRet : QBFC13Lib.IQBBase {

        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IEstimateLineRet EstimateLineRet {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Read-only list of returned estimate lines, walked with GetAt bounded by Count. No Append
    /// exists here, so it can't be grown from managed code.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF331137-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IOREstimateLineRetList : QBFC13Lib.IQBBase {

        /// <summary>
        /// The index goes straight to the COM object. This declaration checks no bounds, so which
        /// indexes are valid, and what happens for one at or past Count, is decided by the SDK
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        QBFC13Lib.IOREstimateLineRet GetAt(int index);

        /// <summary>
        /// Each read of Count is a separate COM call rather than a cached field, so read it once
        /// before a loop over GetAt instead of on every pass.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        int Count {
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// IORInvoiceLineAddList.Append returns this wrapper, and the new invoice line is filled in
    /// through InvoiceLineAdd.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330208-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORInvoiceLineAdd : QBFC13Lib.IQBBase {

        /// <summary>
        /// Get-only, like the other wrapper properties. Setting the line means writing to the
        /// returned IInvoiceLineAdd, not assigning a new object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IInvoiceLineAdd InvoiceLineAdd {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Append-only list for new invoice lines. Each Append call yields a fresh IORInvoiceLineAdd to
    /// populate, and nothing here reads entries back.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF331078-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORInvoiceLineAddList : QBFC13Lib.IQBBase {

        /// <summary>
        /// DispId 6 matches the estimate Mod list's Append. The Guid is what tells the two list
        /// types apart at runtime.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        QBFC13Lib.IORInvoiceLineAdd Append();
    }

    /// <summary>
    /// Wrapper for a modified invoice line. IORInvoiceLineModList.Append returns it, and its one
    /// property leads to the editable IInvoiceLineMod.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330213-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORInvoiceLineMod : QBFC13Lib.IQBBase {

        /// <summary>
        /// The returned interface pointer is wrapped for managed use, and edits made through it
        /// apply to the SDK-side object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IInvoiceLineMod InvoiceLineMod {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Append-only list of invoice-line modifications. It mirrors IORInvoiceLineAddList but yields
    /// IORInvoiceLineMod elements.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF331050-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORInvoiceLineModList : QBFC13Lib.IQBBase {

        /// <summary>
        /// Each call returns a new element to fill in. Discarding it without setting fields still
        /// leaves an entry appended on the SDK side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        QBFC13Lib.IORInvoiceLineMod Append();
    }

    /// <summary>
    /// Read-side wrapper for one returned invoice line. IORInvoiceLineRetList.GetAt produces it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330422-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORInvoiceLineRet : QBFC13Lib.IQBBase {

        /// <summary>
        /// Gives the returned line as IInvoiceLineRet. Only a getter exists, matching the read-only
        /// nature of Ret data.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IInvoiceLineRet InvoiceLineRet {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Read-only list of returned invoice lines, read with GetAt bounded by Count, just as
    /// IOREstimateLineRetList is.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF331152-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORInvoiceLineRetList : QBFC13Lib.IQBBase {

        /// <summary>
        /// The same DispId 4 as the estimate Ret list's GetAt. The ids only need to be unique
        /// within one interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        QBFC13Lib.IORInvoiceLineRet GetAt(int index);

        /// <summary>
        /// The count comes from the COM object on every access. Zero means GetAt should not be
        /// called at all.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        int Count {
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Query wrapper offering two child objects: a string list of ids (IBSTRList) and an
    /// IInvoiceFilter. Both are reached through getters and then populated.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330223-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORInvoiceQuery : QBFC13Lib.IQBBase {

        /// <summary>
        /// TxnIDList is an IBSTRList, so ids are added to the returned list object rather than
        /// assigned as an array.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IBSTRList TxnIDList {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The DispId jumps from 4 to 7, and ids 5 and 6 are not used in this interface. Check the
        /// SDK's type library before giving either to a new member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        QBFC13Lib.IInvoiceFilter InvoiceFilter {
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Item result wrapper exposing two item kinds and an ortype value. The kinds shown are service
    /// and non-inventory items.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330458-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORItemRet : QBFC13Lib.IQBBase {

        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IItemServiceRet ItemServiceRet {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId 5 follows ItemServiceRet's 4, and both return interface pointers marshaled into
        /// runtime callable wrappers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        QBFC13Lib.IItemNonInventoryRet ItemNonInventoryRet {
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// ortype is the only member here returning an enum. It comes back by value as ENORItemRet,
        /// so it carries no MarshalAs attribute. Its DispId of 16 sits well apart from 4 and 5.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        QBFC13Lib.ENORItemRet ortype {
            [System.Runtime.InteropServices.DispId(16)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Read-only list of IORItemRet elements, accessed through GetAt and Count.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF331026-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORItemRetList : QBFC13Lib.IQBBase {

        /// <summary>
        /// Passes index unchecked to the COM object. Keep callers within the range given by Count.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        QBFC13Lib.IORItemRet GetAt(int index);

        /// <summary>
        /// Read Count before calling GetAt. An empty list reports zero, and then no GetAt call is
        /// needed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        int Count {
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// List query wrapper exposing two string lists and an IListFilter, all get-only.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330125-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORListQuery : QBFC13Lib.IQBBase {

        /// <summary>
        /// ListIDList and FullNameList share the IBSTRList type, so ids and names are both added as
        /// strings on their own list objects.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IBSTRList ListIDList {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId 5 here, and ListFilter below takes 6, so the three members of this interface run
        /// 4 to 6 without a gap.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        QBFC13Lib.IBSTRList FullNameList {
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the IListFilter child. Set its fields through the returned wrapper, because no
        /// setter exists.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        QBFC13Lib.IListFilter ListFilter {
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Variant of IORListQuery whose filter is an IListWithClassFilter. It declares no
    /// FullNameList.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330156-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORListQueryWithOwnerIDAndClass : QBFC13Lib.IQBBase {

        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IBSTRList ListIDList {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId 6 with no member at 5. Ids here need not run without gaps, so take new ones from
        /// the type library.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        QBFC13Lib.IListWithClassFilter ListWithClassFilter {
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Groups three children: list data extension, transaction data extension, and an
    /// OtherDataExtType value object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330417-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORListTxn : QBFC13Lib.IQBBase {

        /// <summary>
        /// Each of the three getters returns a separate COM object wrapped for managed use. Fill in
        /// the one the request needs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IListDataExt ListDataExt {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns ITxnDataExt. IORListTxnWithMacro below has the same slot, but it returns
        /// ITxnDataExtWithMacro.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        QBFC13Lib.ITxnDataExt TxnDataExt {
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns IQBENOtherDataExtTypeType, which declares only SetValue, so this value can be
        /// written but not read back through these interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        QBFC13Lib.IQBENOtherDataExtTypeType OtherDataExtType {
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Same shape and DispIds (4, 5, 6) as IORListTxn, differing only in its second property's type
    /// and in its Guid. The two are therefore not interchangeable at runtime.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330414-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORListTxnWithMacro : QBFC13Lib.IQBBase {

        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IListDataExt ListDataExt {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns ITxnDataExtWithMacro in place of ITxnDataExt. This is the one member shape that
        /// differs from IORListTxn.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        QBFC13Lib.ITxnDataExtWithMacro TxnDataExtWithMacro {
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Identical to IORListTxn.OtherDataExtType: a write-only enum value object at DispId 6.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        QBFC13Lib.IQBENOtherDataExtTypeType OtherDataExtType {
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// IORPrice, IORRate and IORRatePriceLevel each expose one IQBPriceType at DispId 4. The
    /// runtime tells them apart only by Guid, so a cast from one to another fails even though their
    /// members match.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330153-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORPrice : QBFC13Lib.IQBBase {

        /// <summary>
        /// Returns the price object. Set the amount through the returned IQBPriceType.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IQBPriceType Price {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330123-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORRate : QBFC13Lib.IQBBase {

        /// <summary>
        /// Same type and DispId as IORPrice.Price, but under the name Rate and a different
        /// interface Guid.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IQBPriceType Rate {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330210-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORRatePriceLevel : QBFC13Lib.IQBBase {

        /// <summary>
        /// Identical in shape to IORRate.Rate. Which interface a caller receives depends on the
        /// parent object, not on this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IQBPriceType Rate {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Wrapper whose single getter returns the ISalesOrPurchase child.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330152-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORSalesPurchase : QBFC13Lib.IQBBase {

        /// <summary>
        /// Read the child and fill its fields in. The property has no setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.ISalesOrPurchase SalesOrPurchase {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Modify counterpart of IORSalesPurchase, returning ISalesOrPurchaseMod through the same
    /// DispId 4.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330154-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORSalesPurchaseMod : QBFC13Lib.IQBBase {
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.ISalesOrPurchaseMod SalesOrPurchaseMod {
            // Marshaled as an interface pointer, as with the other wrapper getters in this
            // namespace.
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Terms result wrapper that exposes IStandardTermsRet only.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330452-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORTermsRet : QBFC13Lib.IQBBase {

        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IStandardTermsRet StandardTermsRet {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Read-only list of IORTermsRet elements using the same GetAt/Count pair as the other Ret
    /// lists.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF331099-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORTermsRetList : QBFC13Lib.IQBBase {

        /// <summary>
        /// The index reaches the COM object unchecked. Keep it within Count.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        QBFC13Lib.IORTermsRet GetAt(int index);

        /// <summary>
        /// A zero Count means the list holds no terms entries to fetch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        int Count {
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Transaction query wrapper. It is like IORInvoiceQuery but uses a general ITxnFilter, and it
    /// keeps DispIds 4 and 7.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330229-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IORTxnQuery : QBFC13Lib.IQBBase {

        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IBSTRList TxnIDList {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Ids 5 and 6 are unused here too. Match them against the type library before adding
        /// members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        QBFC13Lib.ITxnFilter TxnFilter {
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Amount value object. SetValue and GetValue carry the amount as a double.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("A32EDA93-C2C7-4457-B01D-D1001F7849E1")]
    public interface IQBAmountType : QBFC13Lib.IBasicPropertyType {

        /// <summary>
        /// Takes a double, so a decimal amount needs an explicit conversion. Values such as 0.1
        /// have no exact double form, so what the SDK stores may differ slightly from the decimal
        /// value that was converted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void SetValue(double val);

        /// <summary>
        /// Returns the stored amount as a double. Round or convert back to decimal before comparing
        /// amounts for equality.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        double GetValue();
    }

    /// <summary>
    /// Reference object with two leaves: ListID as IQBIDType and FullName as IQBStringType. Both
    /// are set through their own value objects.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("80771AA1-3C1B-4288-A52B-123FC735A11A")]
    public interface IQBBaseRef : QBFC13Lib.IQBBase {

        /// <summary>
        /// Returns the id value object. Write through its own setter, since this property is
        /// get-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        QBFC13Lib.IQBIDType ListID {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the full name as an IQBStringType value object, at DispId 5.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        QBFC13Lib.IQBStringType FullName {
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Boolean value object with a SetValue/GetValue pair at DispIds 5 and 6, like the other value
    /// types here.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("49F6520C-9BA9-48F0-8B0B-F28C451DAEEE")]
    public interface IQBBoolType : QBFC13Lib.IBasicPropertyType {

        /// <summary>
        /// In COM interop, a bool parameter marshals by default as VARIANT_BOOL, which uses -1 for
        /// true and 0 for false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void SetValue(bool val);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        bool GetValue();
    }

    /// <summary>
    /// Date-time value object. Unlike IQBDateType, its setter takes an extra flag.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("249D6278-7966-488E-A5ED-B02BD9004D58")]
    public interface IQBDateTimeType : QBFC13Lib.IBasicPropertyType {

        /// <summary>
        /// DateTime marshals as an OLE Automation DATE, which carries no DateTimeKind, so convert
        /// to the intended local or UTC time before calling. Passing asDateOnly true asks the SDK
        /// object to treat the value as a date only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void SetValue(System.DateTime val, bool asDateOnly);

        /// <summary>
        /// The DateTime returned is rebuilt from a DATE, so its Kind is Unspecified whatever was
        /// passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        System.DateTime GetValue();
    }

    /// <summary>
    /// Date-only value object. SetValue takes a single DateTime with no asDateOnly flag.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("07854CBB-01EF-4DF1-A92E-78CEC69FEFE9")]
    public interface IQBDateType : QBFC13Lib.IBasicPropertyType {

        /// <summary>
        /// Takes the same DateTime-to-DATE marshaling as IQBDateTimeType.SetValue, so any time part
        /// is passed along. Whether it is kept is up to the SDK object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void SetValue(System.DateTime val);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        System.DateTime GetValue();
    }

    /// <summary>
    /// Enum value object for account type. It declares SetValue only, so reading the value back is
    /// not possible through this interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330109-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IQBENAccountTypeType : QBFC13Lib.IBasicPropertyType {

        /// <summary>
        /// An enum parameter marshals as its underlying integer, so each ENAccountType member's
        /// number must match the SDK's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void SetValue(QBFC13Lib.ENAccountType val);
    }

    /// <summary>
    /// Write-only enum value object for the list data extension type.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330411-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IQBENListDataExtTypeType : QBFC13Lib.IBasicPropertyType {

        /// <summary>
        /// The ENListDataExtType value crosses as an integer, so renaming members is harmless but
        /// renumbering them is not.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void SetValue(QBFC13Lib.ENListDataExtType val);
    }

    /// <summary>
    /// Write-only enum value object for the list delete type.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330296-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IQBENListDelTypeType : QBFC13Lib.IBasicPropertyType {

        /// <summary>
        /// Passes ENListDelType as its integer value at DispId 5. This interface declares no
        /// GetValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void SetValue(QBFC13Lib.ENListDelType val);
    }

    /// <summary>
    /// Write-only enum value object, reached through the OtherDataExtType getters of IORListTxn and
    /// IORListTxnWithMacro.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330415-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IQBENOtherDataExtTypeType : QBFC13Lib.IBasicPropertyType {

        /// <summary>
        /// Sets an ENOtherDataExtType as an integer. Once written, the value can't be read back
        /// through these interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void SetValue(QBFC13Lib.ENOtherDataExtType val);
    }

    /// <summary>
    /// Write-only enum value object for the transaction data extension type, following the same
    /// SetValue-only pattern.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("DF330413-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IQBENTxnDataExtTypeType : QBFC13Lib.IBasicPropertyType {

        /// <summary>
        /// ENTxnDataExtType crosses as its integer value, so its member numbers must stay aligned
        /// with the SDK's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void SetValue(QBFC13Lib.ENTxnDataExtType val);
    }
}
