// Stand-in for Easy Save 2's ES2_Color32 handler (the plug-in is not available here): registers the type Color32.
using UnityEngine;

public sealed class ES2_Color32 : ES2Type { public ES2_Color32() : base(typeof(Color32)) {} }
