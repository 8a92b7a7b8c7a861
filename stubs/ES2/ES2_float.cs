// Stand-in for Easy Save 2's ES2_float handler (the plug-in is not available here): registers the type float.
public sealed class ES2_float : ES2Type { public ES2_float() : base(typeof(float)) {} }
