// Namespaces that the client imports: each needs a type to exist. A marker goes once a real type stands in its namespace.
namespace BasicInterfaces
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telvovio.Support.DataMessage
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telvovio.Support.Sign
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telvovio.Security.Service
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telvovio.Ids2.Interface
{
    internal static class NamespaceMarker
    {
    }
}
