// Stand-in for Easy Save 2's ES2_Vector2 handler (the plug-in is not available here): registers the type Vector2.
using UnityEngine;

public sealed class ES2_Vector2 : ES2Type { public ES2_Vector2() : base(typeof(Vector2)) {} }
