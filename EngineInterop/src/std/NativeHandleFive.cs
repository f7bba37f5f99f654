/*
 * Declares a native value type whose only managed member copies one instance into another through
 * Module1.GetIntAllocator.
 */
namespace std;

using System.Runtime.CompilerServices;
using System.Security;
using Microsoft.VisualC;

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct NativeHandleFive
{
	[SpecialName]
	public static unsafe void CopyFrom(NativeHandleFive* target, NativeHandleFive* source)
	{
		Module1.GetIntAllocator(target, source);
	}
}
