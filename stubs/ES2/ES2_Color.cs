// Stand-in for Easy Save 2's ES2_Color handler (the plug-in is not available here): registers the type Color.
using UnityEngine;

public sealed class ES2_Color : ES2Type { public ES2_Color() : base(typeof(Color)) {} }
