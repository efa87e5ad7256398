/*
 * COM interop transaction data-extension type with two read-only properties, the extension type
 * and the transaction id, both dispatched by DispId, so the IDs must match the type library.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QBFC13Lib
{
	[Guid("DF330416-953C-4813-BAEC-F65DDBBFEB5B")]
	[ComImport]
	public interface ITxnDataExt : IQBBase
	{
		// Properties
		[DispId(4)]
		IQBENTxnDataExtTypeType TxnDataExtType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(4)] get; }
		/// <summary>
		/// ITxnDataExtWithMacro uses the same DispIds 4 and 5 under its own Guid.
		/// </summary>
		[DispId(5)]
		IQBIDType TxnID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(5)] get; }
	}
}
