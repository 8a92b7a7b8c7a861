// Stand-in for Easy Save 2's ES2_MeshCollider handler (the plug-in is not available here): registers the type MeshCollider.
using UnityEngine;

public sealed class ES2_MeshCollider : ES2Type { public ES2_MeshCollider() : base(typeof(MeshCollider)) {} }
