// Stand-in for Easy Save 2's ES2_Rect handler (the plug-in is not available here): registers the type Rect.
using UnityEngine;

public sealed class ES2_Rect : ES2Type { public ES2_Rect() : base(typeof(Rect)) {} }
