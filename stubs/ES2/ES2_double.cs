// Stand-in for Easy Save 2's ES2_double handler (the plug-in is not available here): registers the type double.
public sealed class ES2_double : ES2Type { public ES2_double() : base(typeof(double)) {} }
