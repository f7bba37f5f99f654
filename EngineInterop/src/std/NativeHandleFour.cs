/*
 * Declares a native value type whose only managed member copies one instance into another through
 * Module1.GetAllocator.
 */
namespace std;

using System.Runtime.CompilerServices;
using System.Security;
using Microsoft.VisualC;

[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
internal struct NativeHandleFour
{
	[SpecialName]
	public static unsafe void CopyFrom(NativeHandleFour* target, NativeHandleFour* source)
	{
		Module1.GetAllocator(target, source);
	}
}
