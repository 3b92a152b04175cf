// Namespaces that the client imports without using a type from them: each needs a type to exist.
namespace BasicInterfaces
{
    internal static class NamespaceMarker
    {
    }
}
