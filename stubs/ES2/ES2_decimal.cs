// Stand-in for Easy Save 2's ES2_decimal handler (the plug-in is not available here): registers the type decimal.
public sealed class ES2_decimal : ES2Type { public ES2_decimal() : base(typeof(decimal)) {} }
