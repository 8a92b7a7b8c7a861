// Stand-in for Easy Save 2's ES2_int handler (the plug-in is not available here): registers the type int.
public sealed class ES2_int : ES2Type { public ES2_int() : base(typeof(int)) {} }
