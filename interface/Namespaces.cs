// Namespaces of the contract that the client imports: each needs a type to exist. A marker goes once a real type stands in its namespace.
namespace Telvovio.Ginis.DbModel
{
    internal static class NamespaceMarker
    {
    }
}
