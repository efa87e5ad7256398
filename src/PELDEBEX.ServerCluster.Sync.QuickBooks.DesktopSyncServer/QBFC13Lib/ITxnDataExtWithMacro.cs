using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QBFC13Lib
{
	/// <summary>
	/// COM interop type; the Guid and DispIds must match the type library, since calls
	/// dispatch by these IDs.
	/// </summary>
	[Guid("DF330412-953C-4813-BAEC-F65DDBBFEB5B")]
	[ComImport]
	public interface ITxnDataExtWithMacro : IQBBase
	{
		// Properties
		[DispId(4)]
		IQBENTxnDataExtTypeType TxnDataExtType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(4)] get; }
		/// <summary>
		/// Dispatch ID 5 must stay as the library assigns it.
		/// </summary>
		[DispId(5)]
		IQBIDType TxnID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(5)] get; }
	}
}
