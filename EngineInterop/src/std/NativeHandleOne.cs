/*
 * Declares a native value type whose only managed member copies one instance into another through
 * Module1.CopyHandleOne.
 */
namespace std;

using System.Runtime.CompilerServices;
using System.Security;
using Microsoft.VisualC;

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct NativeHandleOne
{
	[SpecialName]
	public static unsafe void CopyFrom(NativeHandleOne* target, NativeHandleOne* source)
	{
		Module1.CopyHandleOne(target, source);
	}
}
