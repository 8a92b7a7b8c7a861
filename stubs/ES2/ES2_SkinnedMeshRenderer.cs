// Stand-in for Easy Save 2's ES2_SkinnedMeshRenderer handler (the plug-in is not available here): registers the type SkinnedMeshRenderer.
using UnityEngine;

public sealed class ES2_SkinnedMeshRenderer : ES2Type { public ES2_SkinnedMeshRenderer() : base(typeof(SkinnedMeshRenderer)) {} }
