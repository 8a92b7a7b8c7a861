// Stand-in for Easy Save 2's ES2_SphereCollider handler (the plug-in is not available here): registers the type SphereCollider.
using UnityEngine;

public sealed class ES2_SphereCollider : ES2Type { public ES2_SphereCollider() : base(typeof(SphereCollider)) {} }
