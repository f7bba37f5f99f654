/*
 * Describes an 8-byte native value laid out sequentially, with its copy and release both forwarded
 * by pointer to Module1 routines.
 */
namespace boost;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualC;

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeHandleTwo
{
	[SpecialName]
	public static unsafe void CopyFrom(NativeHandleTwo* target, NativeHandleTwo* source)
	{
		// Arguments pass through unchanged in target, source order.
		Module1.CopyHandleTwo(target, source);
	}

	[SpecialName]
	public static unsafe void Release(NativeHandleTwo* target)
	{
		Module1.ReleaseHandleTwo(target);
	}
}
