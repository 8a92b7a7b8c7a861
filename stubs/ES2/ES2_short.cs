// Stand-in for Easy Save 2's ES2_short handler (the plug-in is not available here): registers the type short.
public sealed class ES2_short : ES2Type { public ES2_short() : base(typeof(short)) {} }
