/*
 * Declares a native value type whose only managed member copies one instance into another through
 * Module1.CopyHandleSeven.
 */
namespace std;

using System.Runtime.CompilerServices;
using System.Security;
using Microsoft.VisualC;

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct NativeHandleSeven
{
	[SpecialName]
	public static unsafe void CopyFrom(NativeHandleSeven* target, NativeHandleSeven* source)
	{
		Module1.CopyHandleSeven(target, source);
	}
}
