// Stand-in for Easy Save 2's ES2_char handler (the plug-in is not available here): registers the type char.
public sealed class ES2_char : ES2Type { public ES2_char() : base(typeof(char)) {} }
