// Namespace that the client imports without using a type from it: it needs a type to exist.
namespace BasicInterfaces
{
    internal static class NamespaceMarker
    {
    }
}
