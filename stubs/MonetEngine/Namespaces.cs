// The engine's MonetEngine.Data, MonetEngine.Data.PrintNode and MonetEngine.Editing namespaces, which
// the program imports but whose types it does not use: each is held by one internal anchor type.
namespace MonetEngine.Data
{
    internal static class NamespaceAnchor
    {
    }
}

namespace MonetEngine.Data.PrintNode
{
    internal static class NamespaceAnchor
    {
    }
}

namespace MonetEngine.Editing
{
    internal static class NamespaceAnchor
    {
    }
}
