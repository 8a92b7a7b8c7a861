// Stand-in for Easy Save 2's ES2_string handler (the plug-in is not available here): registers the type string.
public sealed class ES2_string : ES2Type { public ES2_string() : base(typeof(string)) {} }
