// Stand-in for Easy Save 2's ES2_Vector3 handler (the plug-in is not available here): registers the type Vector3.
using UnityEngine;

public sealed class ES2_Vector3 : ES2Type { public ES2_Vector3() : base(typeof(Vector3)) {} }
