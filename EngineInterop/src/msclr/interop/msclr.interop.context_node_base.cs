/*
 * Base for marshalling helpers, holding one static flag that starts true.
 */
using System.Runtime;
using System.Runtime.CompilerServices;

namespace msclr.interop {
    internal class context_node_base
    {
    	public static bool _Needs_Context = true;
    }
}
