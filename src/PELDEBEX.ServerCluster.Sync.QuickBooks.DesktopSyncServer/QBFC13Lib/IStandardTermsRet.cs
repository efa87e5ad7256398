/*
 * COM interop return type for standard terms whose only property is the due-days value as a QBFC
 * integer wrapper, bound through DispId 10.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QBFC13Lib
{
	[Guid("DF330898-953C-4813-BAEC-F65DDBBFEB5B")]
	[ComImport]
	public interface IStandardTermsRet : IQBBase
	{
		// Properties
		[DispId(10)]
		IQBIntType StdDueDays { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(10)] get; }
	}
}
