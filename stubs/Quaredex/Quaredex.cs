// Stand-in for the Quaredex library's namespaces (Quaredex, Quaredex.Protocols) only: src names them
// in `using` lines and uses none of their types. An empty namespace is not emitted into an assembly,
// so each holds one placeholder type to exist.
namespace Quaredex
{
	internal static class NamespaceMarker {}
}

namespace Quaredex.Protocols
{
	internal static class NamespaceMarker {}
}
