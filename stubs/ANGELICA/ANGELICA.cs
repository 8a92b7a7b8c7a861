// Stand-in for the ANGELICA.AniCharaMaker namespace only: src names it in a `using` line and uses
// none of its types. An empty namespace is not emitted into an assembly, so it holds one
// placeholder type to exist.
namespace ANGELICA.AniCharaMaker
{
	internal static class NamespaceMarker {}
}
