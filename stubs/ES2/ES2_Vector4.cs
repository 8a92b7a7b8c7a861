// Stand-in for Easy Save 2's ES2_Vector4 handler (the plug-in is not available here): registers the type Vector4.
using UnityEngine;

public sealed class ES2_Vector4 : ES2Type { public ES2_Vector4() : base(typeof(Vector4)) {} }
