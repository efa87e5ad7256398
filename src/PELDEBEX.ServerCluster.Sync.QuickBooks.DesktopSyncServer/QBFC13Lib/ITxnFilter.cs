using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QBFC13Lib
{
	/// <summary>
	/// COM interop type; its identity comes from the Guid, not the .NET name.
	/// </summary>
	[ComImport]
	[Guid("DF330228-953C-4813-BAEC-F65DDBBFEB5B")]
	public interface ITxnFilter : IQBBase
	{
		// Properties
		[DispId(5)]
		IORDateRangeFilter ORDateRangeFilter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(5)] get; }
	}

}
