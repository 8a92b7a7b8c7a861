// Stand-in for Easy Save 2's ES2_Matrix4x4 handler (the plug-in is not available here): registers the type Matrix4x4.
using UnityEngine;

public sealed class ES2_Matrix4x4 : ES2Type { public ES2_Matrix4x4() : base(typeof(Matrix4x4)) {} }
