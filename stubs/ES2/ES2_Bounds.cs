// Stand-in for Easy Save 2's ES2_Bounds handler (the plug-in is not available here): registers the type Bounds.
using UnityEngine;

public sealed class ES2_Bounds : ES2Type { public ES2_Bounds() : base(typeof(Bounds)) {} }
