/*
 * Declares a native value type whose only managed member copies one instance into another through
 * Module1.GetSelf.
 */
namespace std;

using System.Runtime.CompilerServices;
using System.Security;
using Microsoft.VisualC;

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct NativeHandleEight
{
	[SpecialName]
	public static unsafe void CopyFrom(NativeHandleEight* target, NativeHandleEight* source)
	{
		Module1.GetSelf(target, source);
	}
}
