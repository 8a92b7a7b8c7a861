// Stand-in for Easy Save 2's ES2_CapsuleCollider handler (the plug-in is not available here): registers the type CapsuleCollider.
using UnityEngine;

public sealed class ES2_CapsuleCollider : ES2Type { public ES2_CapsuleCollider() : base(typeof(CapsuleCollider)) {} }
