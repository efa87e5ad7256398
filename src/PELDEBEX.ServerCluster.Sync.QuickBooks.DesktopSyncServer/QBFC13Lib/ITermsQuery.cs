/*
 * COM interop query for terms whose only member returns an ORListQuery object; its Guid and DispId
 * 5 must match the type library for calls to bind.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QBFC13Lib
{
	[Guid("DF330134-953C-4813-BAEC-F65DDBBFEB5B")]
	[ComImport]
	public interface ITermsQuery : IQBBase
	{
		// Properties
		[DispId(5)]
		IORListQuery ORListQuery { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(5)] get; }
	}
}
