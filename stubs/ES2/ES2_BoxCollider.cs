// Stand-in for Easy Save 2's ES2_BoxCollider handler (the plug-in is not available here): registers the type BoxCollider.
using UnityEngine;

public sealed class ES2_BoxCollider : ES2Type { public ES2_BoxCollider() : base(typeof(BoxCollider)) {} }
